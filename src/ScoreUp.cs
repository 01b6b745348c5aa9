/*
 * Score pop-up effect. Each frame it grows its x and y scale by 0.2 per second, rises and fades
 * its alpha by 0.7 per second.
 */
using UnityEngine;

[System.Serializable]
public class ScoreUp : MonoBehaviour {

    public void Update()
    {
        transform.localScale = transform.localScale + new Vector3(0.2f, 0.2f, 0 )*Time.deltaTime;
        Vector3 position = transform.position;
        // Moves up 0.9 units per second.
        position.y = transform.position.y + 0.9f*Time.deltaTime;
        transform.position = position;

        float alpha = transform.renderer.material.color.a - 0.7f*Time.deltaTime;
        Color color = transform.renderer.material.color;
        color.a = alpha;
        transform.renderer.material.color = color;

        // Starting from full opacity, alpha reaches zero after about 1/0.7, or 1.43 seconds, and
        // the object is then destroyed.
        if(!(transform.renderer.material.color.a > 0))
        {
            Destroy(gameObject);
        }
    }
}
