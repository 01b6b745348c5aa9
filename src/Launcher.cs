/*
 * Spawns copies of a prefab at this transform on a repeating timer. It spawns only while the
 * parent's Submarine is alive, the ship is alive and the game is playing, and each copy is turned
 * 180 degrees about Y.
 */
using UnityEngine;

[System.Serializable]
public class Launcher : MonoBehaviour {

    public GameObject   @object;
    public float        rate;
    public float        init;
    private Submarine   submarine;

    public void Start()
    {
        InvokeRepeating("Launch", init, rate);
        // The parent must carry a Submarine component, because Launch calls IsAlive on it every
        // time.
        submarine = (Submarine)transform.parent.GetComponent("Submarine");
    }

    /// <summary>
    /// Random.Range(0,100) gives 0 to 99, and the level term uses integer division. At level 0, 49
    /// of 100 rolls pass (51 to 99); at level 25 the limit is 52 and 47 pass.
    /// </summary>
    public void Launch ()
    {
        //Rutina de control
        if(submarine.IsAlive() &&
            Simulator.SHIP_ALIVE &&
            Simulator.state == Simulator.STATE_PLAYING &&
            Random.Range(0,100) > 50+GameManager.currentLevel/10)
        {
            GameObject instantiateObj;
            instantiateObj = (GameObject)Instantiate(@object, transform.position, Quaternion.identity);
            instantiateObj.transform.Rotate(new Vector3(0, 180, 0));    //Le doy vuelta la orientacion para que apunte para abajo

            // The prefab's tag is checked rather than the new copy's tag, so the nuclear launch
            // sound follows whatever prefab is assigned.
            if(@object.transform.tag == "missile_nuclear")    EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
        }
    }
}
