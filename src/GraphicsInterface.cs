using UnityEngine;

[System.Serializable]
public class GraphicsInterface : MonoBehaviour
{
    // Set by the impacts from the second chained hit on.
    public static bool showBonus;
}
