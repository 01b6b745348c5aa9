using UnityEngine;

[System.Serializable]
public class Submarine : MonoBehaviour
{
    public int lifes;

    // The x locates the damage: an impact outside the submarine's width does not hit it.
    public void ReceivingImpact(float x)
    {
        if(x >= renderer.bounds.min.x && x <= renderer.bounds.max.x)
        {
            lifes--;
            if(lifes == 0)  Destroy(gameObject);
        }
    }

    public bool IsAlive()
    {
        return lifes > 0;
    }
}
