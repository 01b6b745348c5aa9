using UnityEngine;

/// <summary>
/// Fades the GUITexture on its object: off to transparent, on to opaque, at speed alpha a second.
/// </summary>
[System.Serializable]
public class GUITextureControl : MonoBehaviour
{
    public float speed = 1;

    public void FadeOff()
    {
        SetAlpha(Mathf.Clamp01(guiTexture.color.a - speed*Time.deltaTime));
    }

    public void FadeOn()
    {
        SetAlpha(Mathf.Clamp01(guiTexture.color.a + speed*Time.deltaTime));
    }

    public bool IsFadeOffCompleted()
    {
        return guiTexture.color.a <= 0;
    }

    public bool IsFadeOnCompleted()
    {
        return guiTexture.color.a >= 1;
    }

    private void SetAlpha(float alpha)
    {
        Color color = guiTexture.color;
        color.a = alpha;
        guiTexture.color = color;
    }
}
