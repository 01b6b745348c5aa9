using UnityEngine;

/// <summary>
/// Moves its object up and down about the height it had when the slide was enabled.
/// </summary>
[System.Serializable]
public class VerticalSlide : MonoBehaviour
{
    public float amplitude = 0.1f;
    public float speed = 2;
    private float initY;
    private float elapsed;

    // Start runs once the slide is first enabled, so initY is where the object floats.
    public void Start()
    {
        initY = transform.position.y;
    }

    public void Update()
    {
        elapsed += Time.deltaTime;
        Vector3 position = transform.position;
        position.y = initY + amplitude * Mathf.Sin(elapsed * speed);
        transform.position = position;
    }
}
