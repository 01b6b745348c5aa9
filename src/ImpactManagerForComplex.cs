/*
 * Handles what happens when a projectile or mine touches something. Each OnTriggerEnter first
 * checks isEnemyWeapon and then the tags of both objects. Depending on the case it updates static
 * Simulator counters, plays a sound through EffectManager, spawns an explosion prefab through one
 * of the ReceivingImpact methods and usually destroys this object. Hits on ships and submarines
 * are passed on to their own ReceivingImpact methods. A charge that hits a nuclear mine or missile
 * makes that object's copy of this component explode as well. Start must have run before a water
 * impact so that height is known.
 */
using UnityEngine;

[System.Serializable]
public class ImpactManagerForComplex : MonoBehaviour {
    public GameObject effectExplosion;
    public GameObject effectExplosionWater;
    public GameObject shockWave;
    public bool isEnemyWeapon;
    public bool isNuclearMissile;
    public GameObject effectExplosionBig;
    /// <summary>
    /// Vertical size of the renderer's world bounds; ReceivingImpactWater uses it to lift the
    /// splash that far above the object's position.
    /// </summary>
    private float height;
    public void Start()
    {
        // For example, bounds from y -1 to y 1.5 give a height of 2.5.
        height = transform.renderer.bounds.max.y - transform.renderer.bounds.min.y;
    }
    public void ReceivingImpact()
    {
        // Destroy is deferred to the end of the frame, so callers can still read
        // transform.position after this call, as the submarine branches do.
        Instantiate(effectExplosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
    public void ReceivingImpactBig()
    {
        Instantiate(effectExplosionBig, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
    public void ReceivingShipImpact()
    {
        // The explosion is shifted one unit up and one unit toward negative z, and it keeps the
        // weapon's rotation.
        Instantiate(effectExplosion, new Vector3(transform.position.x, transform.position.y+1, transform.position.z-1), transform.rotation);
        Destroy(gameObject);
    }
    public void ReceivingImpactWater()
    {
        // This method does not destroy the object; the caller decides, so a nuclear missile
        // survives hitting the surface.
        Instantiate(effectExplosionWater, new Vector3(transform.position.x, transform.position.y+height, transform.position.z), transform.rotation);
    }
    public void OnCollisionEnter (Collision collision) {
    }
    public void OnTriggerEnter (Collider collision) {
        //if objet collision enemy weapon
        if(isEnemyWeapon)
        {
            //if collid sur
            if(collision.gameObject.tag == "surface")
            {
                // The surface is matched by tag here, while PowManager matches it by name.
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_WATER_SURFACE);
                ReceivingImpactWater();
                // A nuclear missile carries on through the surface, while other enemy weapons end
                // here.
                if(!isNuclearMissile)   Destroy(gameObject);
            }
            else if(collision.gameObject.tag == "ship")
            {
                // Outside the playing state, a ship hit does nothing, and the weapon is not
                // destroyed.
                if(Simulator.state == Simulator.STATE_PLAYING)
                {
                    ReceivingShipImpact();
                    Ship ship = (Ship)collision.gameObject.GetComponent("Ship");
                    ship.ReceivingImpact(transform.position);
                }
            }
            else if(!isNuclearMissile && collision.gameObject.tag == "counter")
            {
                // Nuclear missiles are excluded from this branch, so a counter cannot stop them.
                // Otherwise both the weapon and the counter object are removed and the count goes
                // up by one.
                Simulator.COUNTER_EFFECTIVE ++;
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
                ReceivingImpact();
                Destroy(collision.gameObject);
            }
            else if(collision.gameObject.tag == "exp_mine_nuclear" || collision.gameObject.tag == "exp_missile_nuclear")
            {
                //COUNTERED !
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
                // Touching a nuclear explosion destroys the enemy weapon but leaves the explosion
                // object in place.
                ReceivingImpact();
            }
        }

        
        //player weapon
        else if(collision.gameObject.tag == "seabed")
        {
            // A player weapon that reaches the seabed has missed: the bonus chain drops to zero
            // and the perfect flag is cleared.
            Simulator.SCORE_BONUS = 0;
            Simulator.IS_PERFECT = false;
            ReceivingImpact();
            if(tag == "mine_nuclear")   EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
            else                        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
        }
        else if(collision.gameObject.tag == "submarine")
        {
            // Each submarine hit adds one to the bonus chain, which only the seabed branch resets.
            Simulator.SCORE_BONUS ++;
            ReceivingImpact();
            Submarine submarine = (Submarine)collision.gameObject.GetComponent("Submarine");

            if(tag == "mine_nuclear")
            {
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
                // Three impacts at x+1, x and x-1 make a nuclear mine hit wider than a charge.
                submarine.ReceivingImpact(transform.position.x+1);
                submarine.ReceivingImpact(transform.position.x);
                submarine.ReceivingImpact(transform.position.x-1);
            }
            else
            {
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
                submarine.ReceivingImpact(transform.position.x);
            }

        }
        else if(tag == "charge")
        {
            // This branch is reached only for a charge that touched neither the seabed nor a
            // submarine.
            if(collision.gameObject.tag == "mine_nuclear")
            {
                Simulator.SCORE_BONUS ++;
                // The bonus is shown from the second link of a chain onward, for example when
                // SCORE_BONUS goes from 1 to 2.
                if(Simulator.SCORE_BONUS > 1)   GraphicsInterface.showBonus = true;
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
                ReceivingImpact();
                ImpactManagerForComplex minenuclearExp = (ImpactManagerForComplex)collision.gameObject.GetComponent("ImpactManagerForComplex");
                // The mine's own component spawns the big explosion prefab and destroys the mine.
                minenuclearExp.ReceivingImpactBig();
                Debug.Log("Colisiono contra mina nuclear");
                
                // Shooting a nuclear mine sends the same three-point impact to every submarine in
                // the scene.
                Object[] submarines = FindSceneObjectsOfType(typeof(Submarine));
                // All three hits use the charge's x, not each submarine's own position, and the
                // nuclear sound plays once per submarine found.
                for (int i=0; i < submarines.Length; i++)
                {
                    Debug.Log("HAGO EXPLOTAR SUBMARINO");
                    Submarine subsExp = submarines[i] as Submarine;
                    EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
                    subsExp.ReceivingImpact(transform.position.x+1);
                    subsExp.ReceivingImpact(transform.position.x);
                    subsExp.ReceivingImpact(transform.position.x-1);
                }
            }
            else if(collision.gameObject.tag == "missile_nuclear")
            {
                // A nuclear missile shot down by a charge counts toward NUCLEAR_DESTROYED and also
                // extends the bonus chain.
                Simulator.NUCLEAR_DESTROYED++;
                Simulator.SCORE_BONUS ++;
                if(Simulator.SCORE_BONUS > 1)   GraphicsInterface.showBonus = true;
                EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
                
                ReceivingImpact();
                ImpactManagerForComplex missilenuclearExp = (ImpactManagerForComplex)collision.gameObject.GetComponent("ImpactManagerForComplex");
                // The missile explodes with its normal effect, not the big one.
                missilenuclearExp.ReceivingImpact();
            }
        }
    }
}
