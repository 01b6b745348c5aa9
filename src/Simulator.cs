using UnityEngine;

/// <summary>
/// The level's state: help, opening and playing, with the flags the launchers and impacts read.
/// </summary>
[System.Serializable]
public class Simulator : MonoBehaviour
{
    public static int STATE_HELP    = 0;
    public static int STATE_OPENING = 1;
    public static int STATE_PLAYING = 2;

    public static int state;
    public static bool SHIP_ALIVE;
    public static int SCORE_BONUS;
    public static bool IS_PERFECT;
    public static int COUNTER_EFFECTIVE;
    public static int NUCLEAR_DESTROYED;

    public void Awake()
    {
        SHIP_ALIVE = true;
        IS_PERFECT = true;
        SCORE_BONUS = 0;
        COUNTER_EFFECTIVE = 0;
        NUCLEAR_DESTROYED = 0;
    }

    public void Update()
    {
        // HelpManager hands over the opening; the level then plays.
        if(state == STATE_OPENING)  state = STATE_PLAYING;
    }
}
