/*
 * Destroys its game object timeLife seconds after Start. The constructor sets a default of one
 * second, and a value set in the inspector replaces it.
 */
using UnityEngine;

[System.Serializable]
public class ScheduleDestroyObject : MonoBehaviour
{
    public float timeLife;

    public ScheduleDestroyObject()
    {
        timeLife = 1;
    }

    public void Start()
    {
        Invoke("DestroyObject", timeLife);
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
