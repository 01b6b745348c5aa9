/*
 * Moves the object up or down each frame by currentSpeed units per second in currentDirection, and
 * defaults to moving down. Acceleration is added once per frame rather than per second, so at 60
 * fps an acceleration of 0.1 adds 6 to the speed each second.
 */
using UnityEngine;

[System.Serializable]
public class Projectil : MonoBehaviour {

    public int currentDirection;
    public float currentSpeed;
    public float acceleration;

    public Projectil()
    {
        currentDirection = GameManager.DIRECTION_DOWN;
    }

    public void Start ()
    {

    }

    public void Update () {

        Vector3 position = transform.position;
        if(currentDirection == GameManager.DIRECTION_UP)
        {
            position.y = transform.position.y + currentSpeed * Time.deltaTime;
            transform.position = position;
        }
        else if(currentDirection == GameManager.DIRECTION_DOWN)
        {
            position.y = transform.position.y - currentSpeed * Time.deltaTime;
            transform.position = position;
        }

        // Speed still grows when the direction is neither up nor down, even though the object does
        // not move.
        currentSpeed += acceleration;
    }

    public void OnCollisionEnter (Collision collision) {
    }

}
