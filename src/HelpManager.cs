using UnityEngine;


[System.Serializable]
public class HelpManager : MonoBehaviour
{
    [System.NonSerialized]
    static public bool FIRST_TIME = true;

	// Use this for initialization
	public void Start ()
	{
        // FIRST_TIME is static, so it survives scene reloads within the process; only the first
        // Start shows help, later starts go to the opening state.
        if (FIRST_TIME)
        {
            gameObject.SetActive(true);
            Simulator.state = Simulator.STATE_HELP;
            FIRST_TIME = false;
        }
        else
        {
            gameObject.SetActive(false);
            Simulator.state = Simulator.STATE_OPENING;
        }
	}

    public void ClickOnClose()
    {
        gameObject.SetActive(false);
        // Closing leaves help mode the same way a later start does.
        Simulator.state = Simulator.STATE_OPENING;
    }

    public void Main ()
    {
	
	}
}
