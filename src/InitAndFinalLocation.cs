/*
 * Moves an object from a start point to an end point. Start turns both points into screen
 * positions through CustomTools, and each Update then lerps the current point toward the end with
 * a growing fraction until the two are equal.
 */
using UnityEngine;

[System.Serializable]
public class InitAndFinalLocation : MonoBehaviour
{
    public Vector2 initLocation;
    public Vector2 finalLocation;
    private float offset;
    private float speedInOut;
    public InitAndFinalLocation()
    {
        speedInOut = 0.5f;
    }

    public void Start()
    {
        initLocation.x = CustomTools.GetScreenWidthPos(initLocation.x);
        initLocation.y = CustomTools.GetScreenHeightPos(initLocation.y);
        finalLocation.x = CustomTools.GetScreenWidthPos(finalLocation.x);
        finalLocation.y = CustomTools.GetScreenHeightPos(finalLocation.y);

        transform.position = initLocation;
    }

    public void Update()
    {
        if(initLocation != finalLocation)
        {
            initLocation = Math.Vector2Lerp(initLocation, finalLocation, offset);
            transform.position = initLocation;
            // Offset goes up by 0.5 each frame. The first step lerps with 0, the second moves
            // halfway, and the third, at 1.0, lands exactly on finalLocation, after which offset
            // resets.
            offset += speedInOut;
        }
        else
        {
            offset = 0;
        }
    }
}
