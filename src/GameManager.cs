/*
 * Keeps the game's session state in static fields shared by every scene: the current run, a saved
 * checkpoint, the ranked score, the language and the store addresses. Initialize runs once per
 * process, guarded by isInitialized, and seeds both the current run and the checkpoint from
 * PlayerPrefs. SaveProgress writes the current run to PlayerPrefs, and LoadGame copies the
 * checkpoint back into the current run. NextLevel and BackToMenu switch scenes by build index.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	public static RuntimePlatform PLATFORM;
	public static System.String URL_DIGITAL_STORE;
	public static System.String URL_RANKING = string.Empty;
	public static System.String URL_FULL_GAME = string.Empty;
	public static System.String LANGUAGE;
	public static System.String INFO;
	public static System.Int32 DIRECTION_UP;
	public static System.Int32 DIRECTION_DOWN = 1;
	public static System.Int32 DIRECTION_LEFT = 2;
	public static System.Int32 DIRECTION_RIGHT = 3;
	/// <summary>
	/// Scene build indexes passed to Application.LoadLevel: LOAD_MENU defaults to 0 and LOAD_LEVELS
	/// is 1.
	/// </summary>
	public static System.Int32 LOAD_MENU;
	public static System.Int32 LOAD_LEVELS = 1;
	public static System.Boolean IS_DEMO;
	public static System.Int32 currentLevel;
	public static System.Int32 currentScore;
	public static System.Int32 currentLifes;
	public static System.Int32 currentCounters;
	public static System.Int32 currentNuclears;
	/// <summary>
	/// Checkpoint values mirrored from PlayerPrefs; LoadGame copies them into the current* fields.
	/// </summary>
	public static System.Int32 storedScore;
	public static System.Int32 storedLevel;
	public static System.Int32 storedLifes;
	public static System.Int32 storedCounters;
	public static System.Int32 storedNuclears;
	public static System.Int32 ID_GAME = 4;
	public static System.Int32 ID_RANKING = 4;
	public static System.Int32 rankedScore;
	/// <summary>
	/// True once a checkpoint exists, either found at startup or written by SaveProgress.
	/// </summary>
	public static System.Boolean allowContinue;
	public static System.Boolean onIphone;
	private const System.Int32 INITIAL_LIFES = 7;
	private const System.Int32 INITIAL_COUNTERS = 10;
	private const System.Int32 INITIAL_NUCLEARS = 3;
	private static System.Boolean isInitialized;
	public static System.Int32 LAST_DEMO_LEVEL = 5;
	public static System.Int32 initialScoreThisLevel;
	public static System.Int32 initialLifesThisLevel;
	public static System.Int32 initialCountersThisLevel;
	public static System.Int32 initialNuclearsThisLevel;
	private static System.String[] ALPHANUMERIC = new string[] {
		"1",
		"p",
		"0",
		"4",
		"5",
		"6",
		"7",
		"8",
		"6",
		"j",
		"0",
		"4",
		"9"
	};
	public static System.Boolean HD = true;
	
	public static void  Initialize()
	{
		// The purchase counters get a default of 0 on every call, outside the isInitialized guard,
		// so NewGame and LoadGame can always add them.
		if (! PlayerPrefs.HasKey("boughtLifes"))
		{
			PlayerPrefs.SetInt("boughtLifes", 0);
		}
		
		if (! PlayerPrefs.HasKey("boughtMines"))
		{
			PlayerPrefs.SetInt("boughtMines", 0);
		}
		
		if (! GameManager.isInitialized)
		{
			GameManager.SetLanguage();
			GameManager.PLATFORM = RuntimePlatform.IPhonePlayer;
			GameManager.onIphone = Application.platform == RuntimePlatform.IPhonePlayer;
			
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameManager.URL_DIGITAL_STORE = "http://games.example/games/iphone/";
				GameManager.URL_FULL_GAME = "http://itunes.apple.com/us/app/submarine-crusher-gold/idAPP_ID?l=es&ls=1&mt=8";
			}
			else
			{
				GameManager.URL_DIGITAL_STORE = "http://games.example/games/android/";
				GameManager.URL_FULL_GAME = "https://market.android.com/details?id=APP_PACKAGE_ID";
			}
			
			// NewGame runs before isInitialized is set, so a fresh current run exists even when a
			// checkpoint is loaded below.
			GameManager.NewGame();
			GameManager.isInitialized = true;
			
			// The presence of storedLevel alone decides whether a checkpoint is read; the other
			// four keys are assumed to have been written with it by SaveProgress.
			if (PlayerPrefs.HasKey("storedLevel"))
			{
				GameManager.storedLevel = PlayerPrefs.GetInt("storedLevel");
				GameManager.storedScore = PlayerPrefs.GetInt("storedScore");
				GameManager.storedLifes = PlayerPrefs.GetInt("storedLifes");
				GameManager.storedCounters = PlayerPrefs.GetInt("storedCounters");
				GameManager.storedNuclears = PlayerPrefs.GetInt("storedNuclears");
				allowContinue = true;
			}
			else
			{
				GameManager.storedLevel = 0;
				GameManager.storedScore = 1;
				GameManager.storedLifes = INITIAL_LIFES;
				GameManager.storedCounters = INITIAL_COUNTERS;
				GameManager.storedNuclears = INITIAL_NUCLEARS;
				allowContinue = false;
			}
			
			if (PlayerPrefs.HasKey("rankedScore"))
			{
				GameManager.rankedScore = PlayerPrefs.GetInt("rankedScore");
			}
			else
			{
				GameManager.rankedScore = 0;
			}
		}
	}

	public static void  NextLevel()
	{
		GameManager.currentLevel++;
		
		// Example: in demo mode, level 4 becomes 5, 5 < LAST_DEMO_LEVEL is false, so the level
		// resets to 1 and the menu loads. Outside demo mode, the level scene always reloads.
		if (! GameManager.IS_DEMO || GameManager.currentLevel < LAST_DEMO_LEVEL)
		{
			Application.LoadLevel(GameManager.LOAD_LEVELS);
		}
		else
		{
			GameManager.currentLevel = 1;
			Application.LoadLevel(GameManager.LOAD_MENU);
		}
	}
	
	public static void  BackToMenu()
	{
		Application.LoadLevel(GameManager.LOAD_MENU);
	}
	
	public static void  SaveProgress()
	{
		GameManager.allowContinue = true;
		// Stores the level after the current one, so continuing resumes at the next level.
		// Example: finishing level 3 saves 4.
		PlayerPrefs.SetInt("storedLevel", GameManager.currentLevel + 1);
		PlayerPrefs.SetInt("storedScore", GameManager.currentScore);
		PlayerPrefs.SetInt("storedLifes", GameManager.currentLifes);
		PlayerPrefs.SetInt("storedCounters", GameManager.currentCounters);
		PlayerPrefs.SetInt("storedNuclears", GameManager.currentNuclears);
		// Reads the values back into the stored* fields so that a LoadGame in the same session
		// sees the new checkpoint without a restart.
		GameManager.storedLevel = PlayerPrefs.GetInt("storedLevel");
		GameManager.storedScore = PlayerPrefs.GetInt("storedScore");
		GameManager.storedLifes = PlayerPrefs.GetInt("storedLifes");
		GameManager.storedCounters = PlayerPrefs.GetInt("storedCounters");
		GameManager.storedNuclears = PlayerPrefs.GetInt("storedNuclears");
	}
	
	public static void  SetRankedScore()
	{
		GameManager.rankedScore = GameManager.currentScore;
		PlayerPrefs.SetInt("rankedScore", GameManager.rankedScore);
	}
	
	public static void  LoadGame()
	{
		GameManager.currentLevel = GameManager.storedLevel;
		GameManager.currentScore = GameManager.storedScore;
		// Purchased extras are added on top of the saved amount. Example: 5 saved lives plus 2
		// bought gives 6 + 1 = 7 current lives.
		GameManager.currentLifes = GameManager.storedLifes + PlayerPrefs.GetInt("boughtLifes");
		GameManager.currentCounters = GameManager.storedCounters;
		GameManager.currentNuclears = GameManager.storedNuclears + PlayerPrefs.GetInt("boughtMines");
	}

	public static void  NewGame()
	{
		GameManager.currentLevel = 1;
		GameManager.currentScore = 0;
		// Example: with 2 bought lives the run starts with 7 + 2 = 9.
		GameManager.currentLifes = INITIAL_LIFES + PlayerPrefs.GetInt("boughtLifes");
		GameManager.currentCounters = INITIAL_COUNTERS;
		GameManager.currentNuclears = INITIAL_NUCLEARS + PlayerPrefs.GetInt("boughtMines");
		print("current " + currentNuclears + " val " + PlayerPrefs.GetInt("boughtMines"));
	}
	
	public static System.String GenerateScoreString()
	{
		// Returns URL_RANKING followed by segments, each starting with a random entry from
		// ALPHANUMERIC. Example: with ID_GAME 4, ID_RANKING 4 and a score of 100, the result is
		// URL_RANKING, then a random entry, "1", "4", a random entry, "1", "4", a random entry,
		// and "700".
		var alfaID_GAME = ALPHANUMERIC[Random.Range(0, ALPHANUMERIC.Length - 1)];
		// Digit count of ID_GAME: 4 gives "1", any value of 10 or more gives "2". A value of 100 or
		// more would still write "2".
		var spacesID_GAME = string.Empty + (GameManager.ID_GAME < 10 ? 1 : 2);
		var digitID_GAME = string.Empty + GameManager.ID_GAME;
		var alfaID_RANKING = ALPHANUMERIC[Random.Range(0, ALPHANUMERIC.Length - 1)];
		var spacesID_RANKING = string.Empty + (GameManager.ID_RANKING < 10 ? 1 : 2);
		var digitID_RANKING = string.Empty + GameManager.ID_RANKING;
		var alfaSCORE = ALPHANUMERIC[Random.Range(0, ALPHANUMERIC.Length - 1)];
		// The score is sent multiplied by 7, not as its plain value.
		var informationSTRING = string.Empty + (GameManager.currentScore * 7);
		return GameManager.URL_RANKING + alfaID_GAME + spacesID_GAME + digitID_GAME + alfaID_RANKING + spacesID_RANKING + digitID_RANKING + alfaSCORE + informationSTRING;
	}
	
	public static void  SetLanguage()
	{
		GameManager.LANGUAGE = "en";
		
		// Only non-iPhone platforms read the system language. Spanish, French and Turkish map to
		// their codes, and any other language stays "en".
		if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			if (Application.systemLanguage.ToString() == "Spanish")
			{
				GameManager.LANGUAGE = "es";
			}
			else if (Application.systemLanguage.ToString() == "French")
			{
				GameManager.LANGUAGE = "fr";
			}
			else if (Application.systemLanguage.ToString() == "Turkish")
			{
				GameManager.LANGUAGE = "tr";
			}
			else
			{
				GameManager.LANGUAGE = "en";
			}
		}
		else
		{
			// On iPhone the code comes from the stored "language" preference instead of the system
			// setting.
			GameManager.LANGUAGE = PlayerPrefs.GetString("language");
		}
	}

	public virtual void  Main()
	{ }
}
