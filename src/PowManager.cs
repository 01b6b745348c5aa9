/*
 * A power-up that picks one of five random types in Start and shows that type's texture. It rises
 * at speedUp units per second until its trigger touches an object named "surface". There it snaps
 * to 0.45 above the surface, stops rising and turns on VerticalSlide, which stays disabled until
 * then.
 */
using UnityEngine;

[System.Serializable]
public class PowManager : MonoBehaviour {

    public static int TYPE_SPEED   = 0;
    public static int TYPE_COUNTER = 1;
    public static int TYPE_LIFE    = 2;
    public static int TYPE_CHARGE  = 3;
    public static int TYPE_NUCLEAR = 4;

    public Texture powSpeed;
    public Texture powCounter;
    public Texture powLife;
    public Texture powCharge;
    public Texture powNuclear;

    public int powType;
    private bool goingUp;
    private float speedUp;
    private VerticalSlide verticalSlide;

    public void Start()
    {
        goingUp = true;
        speedUp = 1;

        // The integer overload of Random.Range excludes its upper bound, so the result is 0 to 4,
        // matching the five TYPE constants.
        powType = Random.Range(0,5);

        verticalSlide = (VerticalSlide)GetComponent("VerticalSlide");
        verticalSlide.enabled = false;

        if(powType == TYPE_SPEED)
            renderer.material.mainTexture = powSpeed;
        else if(powType == TYPE_LIFE)
            renderer.material.mainTexture = powLife;
        else if(powType == TYPE_COUNTER)
            renderer.material.mainTexture = powCounter;
        else if(powType == TYPE_CHARGE)
            renderer.material.mainTexture = powCharge;
        else if(powType == TYPE_NUCLEAR)
            renderer.material.mainTexture = powNuclear;
    }

    public void Update() {

        if(goingUp) transform.Translate(new Vector3(0, speedUp*Time.deltaTime, 0));
    }

    public void OnTriggerEnter (Collider collision) {

        // The surface is matched by name here, not by tag, and only while rising, so a second
        // contact does nothing.
        if (goingUp && collision.gameObject.name == "surface")
        {
            Vector3 position = transform.position;
            position.y = collision.transform.position.y + 0.45f;
            transform.position = position;
            goingUp = false;

            verticalSlide.enabled = true;
        }
    }
}
