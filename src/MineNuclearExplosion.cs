/*
 * When a submarine enters this trigger, it gets three impacts at the submarine's own x position.
 * ImpactManagerForComplex instead spreads its impacts around the weapon's x.
 */
using UnityEngine;

[System.Serializable]
public class MineNuclearExplosion : MonoBehaviour {

    public MineNuclearExplosion()
    {

    }

    public void Update()
    {

    }

    public void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "submarine")
        {
            Submarine submarine = (Submarine)collision.gameObject.GetComponent("Submarine");

            submarine.ReceivingImpact(collision.gameObject.transform.position.x);
            submarine.ReceivingImpact(collision.gameObject.transform.position.x);
            submarine.ReceivingImpact(collision.gameObject.transform.position.x);

        }
    }
}
