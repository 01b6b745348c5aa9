using UnityEngine;

/// <summary>
/// A texture drawn in OnGUI that slides between an out and an in position (GUI coordinates).
/// </summary>
[System.Serializable]
public class ButtonCustomized : MonoBehaviour
{
    public float speed = 10;
    private Texture2D texture;
    private Vector2 outLocation;
    private Vector2 inLocation;
    private Vector2 currentLocation;
    private Vector2 targetLocation;
    private float width;
    private float height;

    public void Initialize(Texture2D texture)
    {
        this.texture = texture;
    }

    public void SetLocation(Vector2 outLocation, Vector2 inLocation)
    {
        this.outLocation = outLocation;
        this.inLocation = inLocation;
        currentLocation = outLocation;
        targetLocation = outLocation;
    }

    public void SetDimension(float width, float height)
    {
        this.width = width;
        this.height = height;
    }

    public void ButtonEnter()
    {
        targetLocation = inLocation;
    }

    public void ButtonExit()
    {
        targetLocation = outLocation;
    }

    public bool CheckHitTexture()
    {
        return GetRect().Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }

    public void Update()
    {
        // Closes a part of the distance each frame: in place within a second.
        currentLocation = Math.Vector2Lerp(currentLocation, targetLocation, speed*Time.deltaTime);
    }

    public void OnGUI()
    {
        GUI.DrawTexture(GetRect(), texture);
    }

    private Rect GetRect()
    {
        return new Rect(currentLocation.x, currentLocation.y, width, height);
    }
}
