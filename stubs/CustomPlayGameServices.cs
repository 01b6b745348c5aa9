// Stand-in for the Google Play Games sign-in and leaderboard plug-in: prints what it is asked.
using UnityEngine;

public static class CustomPlayGameServices
{
    static bool signedIn;

    public static bool IsSignedIn()
    {
        return signedIn;
    }

    public static void SignIn()
    {
        Debug.Log("Play Games sign-in");
        signedIn = true;
    }

    public static void ShowLeaderboard()
    {
        Debug.Log("Play Games leaderboard");
    }
}
