using UnityEngine;

[System.Serializable]
public class Ship : MonoBehaviour
{
    public void ReceivingImpact(Vector3 position)
    {
        GameManager.currentLifes--;
        Debug.Log("ship hit, lifes " + GameManager.currentLifes);

        // The last life lost ends the level: the launchers stop and the player goes back to the menu.
        if(GameManager.currentLifes <= 0)
        {
            Simulator.SHIP_ALIVE = false;
            GameManager.BackToMenu();
        }
    }
}
