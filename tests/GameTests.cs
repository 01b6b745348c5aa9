/*
 * Tests that play the game's menu and levels frame by frame and check the outcome. The constructor
 * resets shared statics, then sends console output into a writer so each test sees only what it
 * caused. A test loads a scene through Engine.LoadLevel, advances time with Engine.Frame or
 * Program.Wait, and clicks or presses keys through Program. It then asserts on GameManager and
 * Simulator statics, on components found in the scene, on Engine.objects, and on printed audio, ad
 * and URL lines. The helpers find components by scene order, count objects by name, and clone
 * missiles or build weapons at chosen points.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the program's scenes (example/Scenes.cs) on the engine stand-in, runs the frames
// and reads the result back. The engine's and the game's statics are shared: the constructor
// resets what the tests set.
public class GameTests
{
    /// <summary>
    /// Reaches the private static fields requestDisplayInterstitial and isInitialized through
    /// reflection.
    /// </summary>
    const BindingFlags STATIC = BindingFlags.NonPublic | BindingFlags.Static;
    const float FRAME = 1 / 30f;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets an empty writer.
    /// </summary>
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // A fresh temporary file per test keeps saves and bought items from one test out of the
        // next.
        PlayerPrefs.file = Path.GetTempFileName();
        // Engine.LoadLevel calls this to fill the scene; some tests swap in an empty builder to
        // get a bare scene.
        Engine.buildScene = Scenes.Build;
        Engine.quit = false;
        // With the help off, Level() goes straight to STATE_PLAYING.
        HelpManager.FIRST_TIME = false;
        // The interstitial request flags are private statics, so reflection sets them back to true
        // for each test.
        typeof(AdmobLauncher).GetField("requestDisplayInterstitial", STATIC).SetValue(null, true);
        typeof(AdmobLauncherInterstitial).GetField("requestDisplayInterstitial", STATIC).SetValue(null, true);
        // A fixed seed makes launcher timing, power-up types and the interstitial rolls the same
        // on every run.
        Random.seed = 3;
        // SetLanguage maps systemLanguage to GameManager.LANGUAGE only on this platform; on
        // IPhonePlayer it leaves the code empty.
        Application.platform = RuntimePlatform.Android;
        Application.systemLanguage = SystemLanguage.English;
        GameManager.SetLanguage();
        GameManager.Initialize();
        GameManager.NewGame();
        // Cleared after Initialize, which turns allowContinue on when saved progress exists.
        GameManager.allowContinue = false;
        GameManager.IS_DEMO = false;
        // Set last, so output holds only what the test itself causes.
        System.Console.SetOut(output);
    }

    /// <summary>
    /// The index follows FindSceneObjectsOfType order, and the tests depend on it: launcher 0 fires
    /// the nuclear missile and submarine 0 is the near one. An index past the found count throws.
    /// </summary>
    static T Find<T>(int index = 0) where T : Component
    {
        return (T)Object.FindSceneObjectsOfType(typeof(T))[index];
    }

    /// <summary>
    /// The name must match exactly, so clones are counted under names such as "missile(Clone)".
    /// </summary>
    static int Count(string name)
    {
        return Engine.objects.Count(go => go.name == name);
    }

    /// <summary>
    /// Clicks the centre of the label's screen rect; a rect at x 100 with width 200 is clicked at x
    /// 200.
    /// </summary>
    static void ClickOn(GUIText text)
    {
        Rect rect = text.GetScreenRect();
        Program.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    /// <summary>
    /// Saved as level 2. Continuing then resumes at level 3: with 2 bought lives and 3 bought
    /// mines, loading gives 6 lives and 4 nuclears.
    /// </summary>
    static void SaveLevelTwo()
    {
        GameManager.currentLevel = 2;
        GameManager.currentScore = 300;
        GameManager.currentLifes = 4;
        GameManager.currentCounters = 6;
        GameManager.currentNuclears = 1;
        GameManager.SaveProgress();
    }

    /// <summary>
    /// The wait outlasts the two seconds in which labels ignore clicks, so the returned menu can be
    /// clicked at once.
    /// </summary>
    static MainMenu Menu()
    {
        Engine.LoadLevel(GameManager.LOAD_MENU);
        Program.Wait(2.5f);
        return Find<MainMenu>();
    }

    // The level after its first frame: playing, unless the help shows.
    static void Level()
    {
        Engine.LoadLevel(GameManager.LOAD_LEVELS);
        Engine.Frame(FRAME);
    }

    // A copy of the missile that a launcher fires: 0 the nuclear one under the ship, 1 the other.
    static GameObject Missile(int launcher, float x, float y)
    {
        // Launcher.@object is the missile template; the clone is placed at z 0.
        return (GameObject)Object.Instantiate(Find<Launcher>(launcher).@object, new Vector3(x, y, 0), Quaternion.identity);
    }

    // A player's weapon: a charge or a nuclear mine.
    static GameObject Weapon(string tag, float x, float y)
    {
        GameObject weapon = Scenes.Body(tag, tag, x, y, 0.5f, 0.5f);
        ImpactManagerForComplex impact = Scenes.Add<ImpactManagerForComplex>(weapon);
        // Both the normal and the big explosion come from the launcher's missile, so whatever this
        // weapon spawns is counted as "explosion(Clone)".
        impact.effectExplosion = impact.effectExplosionBig = ((ImpactManagerForComplex)Find<Launcher>().@object.GetComponent(typeof(ImpactManagerForComplex))).effectExplosion;
        return weapon;
    }

    [Fact]
    public void MenuOpensInTheSystemLanguageWithMusicFadeAndNoContinue()
    {
        // The constructor already applied English, so the language has to be set again after the
        // change.
        Application.systemLanguage = SystemLanguage.Spanish;
        GameManager.SetLanguage();
        MainMenu menu = Menu();
        Assert.Equal("Jugar", menu.startTexture.text);
        Assert.Equal("Puntuaciones", menu.scoresTexture.text);
        Assert.True(menu.fade.IsFadeOffCompleted());
        Assert.Contains("audio: play menu_music (loop)", output.ToString());
        Assert.Contains("AdMob banner", output.ToString());
        Assert.False(menu.continueGroupOn.active);
        Assert.True(menu.continueGroupOff.active);
    }

    [Fact]
    public void LabelsTakeNoClicksInTheFirstTwoSeconds()
    {
        Engine.LoadLevel(GameManager.LOAD_MENU);
        // One second is still inside the window in which clicks are ignored. The MainMenu is still
        // there three seconds later, so the click loaded nothing.
        Program.Wait(1);
        ClickOn(Find<MainMenu>().startTexture);
        Program.Wait(3);
        Assert.NotEmpty(Object.FindSceneObjectsOfType(typeof(MainMenu)));
    }

    [Fact]
    public void PlayStartsANewGameAndLoadsLevelOne()
    {
        PlayerPrefs.SetInt("boughtLifes", 2);
        PlayerPrefs.SetInt("boughtMines", 1);
        GameManager.currentLevel = 4;
        MainMenu menu = Menu();
        ClickOn(menu.startTexture);
        Program.Wait(0.5f);
        // The level is reset from 4 to 1. With 2 bought lives and 1 bought mine, the new game has
        // 9 lives and 4 nuclears.
        Assert.Equal("Level 1", menu.levelInfo.guiText.text);
        Assert.True(menu.loading.guiText.enabled);
        Assert.Equal((1, 0, 9, 10, 4), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears));
        Program.Wait(1);
        Assert.NotEmpty(Object.FindSceneObjectsOfType(typeof(Simulator)));
    }

    [Fact]
    public void ContinueLoadsTheSavedGameWithBoughtLifesAndMines()
    {
        SaveLevelTwo();
        PlayerPrefs.SetInt("boughtLifes", 2);
        PlayerPrefs.SetInt("boughtMines", 3);
        MainMenu menu = Menu();
        Assert.True(menu.continueGroupOn.active);
        ClickOn(menu.continueTexture);
        // Checked right after the click, before any frame runs. Saved level 2 becomes 3, 4 saved
        // lives plus 2 bought make 6, and 1 saved nuclear plus 3 bought make 4.
        Assert.Equal((3, 300, 6, 6, 4), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears));
        Program.Wait(1.5f);
        Assert.NotEmpty(Object.FindSceneObjectsOfType(typeof(Simulator)));
    }

    [Fact]
    public void ContinueWithNoSaveDoesNothing()
    {
        MainMenu menu = Menu();
        // With no save, only the "off" continue label is active.
        ClickOn(menu.continueTextureOff);
        Program.Wait(1.5f);
        Assert.False(menu.loading.guiText.enabled);
        Assert.NotEmpty(Object.FindSceneObjectsOfType(typeof(MainMenu)));
    }

    [Fact]
    public void ScoresSignsInThenShowsTheLeaderboard()
    {
        ClickOn(Menu().scoresTexture);
        // (?s) lets the dot cross newlines, so the sign-in line has to come before the leaderboard
        // line.
        Assert.Matches("(?s)sign-in.*leaderboard", output.ToString());
    }

    [Fact]
    public void TheBannerOpensTheFullGameOnlyWhileItIsIn()
    {
        Engine.LoadLevel(GameManager.LOAD_MENU);
        Program.Wait(1);
        // Three clicks land on the banner at the screen centre: at one second, at three seconds,
        // and after a reload at eleven seconds. Exactly one output line may be the full-game
        // OpenURL.
        Program.Click(Screen.width / 2, Screen.height / 2);
        Program.Wait(2);
        Program.Click(Screen.width / 2, Screen.height / 2);
        Engine.LoadLevel(GameManager.LOAD_MENU);
        Program.Wait(11);
        Program.Click(Screen.width / 2, Screen.height / 2);
        Assert.Single(output.ToString().Split('\n'), "OpenURL " + GameManager.URL_FULL_GAME);
    }

    [Fact]
    public void EscapeQuitsFromTheMenu()
    {
        Menu();
        Program.Key(KeyCode.Escape);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void HelpShowsAtTheFirstLevelStartOnlyAndItsCloseStartsPlay()
    {
        HelpManager.FIRST_TIME = true;
        Level();
        // Loading the level while the help shows leaves the simulator in STATE_HELP until the help
        // is closed.
        Assert.Equal(Simulator.STATE_HELP, Simulator.state);
        ClickOn(Scenes.helpClose);
        Engine.Frame(FRAME);
        Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
        Assert.False(Scenes.helpClose.gameObject.activeInHierarchy);
        // A second level start after the help was closed goes straight to play.
        Level();
        Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
        Assert.False(Scenes.helpClose.gameObject.activeInHierarchy);
    }

    [Fact]
    public void LaunchersFireWhilePlayingAndTheNuclearOneSounds()
    {
        Level();
        Program.Wait(4);
        Assert.True(Count("missile_nuclear(Clone)") > 0);
        Assert.Contains("audio: play nuclear_missile_launch", output.ToString());
    }

    [Fact]
    public void LaunchersAreSilentWhenTheShipIsDeadOrTheHelpShows()
    {
        Level();
        // Cleared after the level loads, so the dead ship covers the whole four-second wait.
        Simulator.SHIP_ALIVE = false;
        Program.Wait(4);
        Assert.Equal(0, Count("missile_nuclear(Clone)") + Count("missile(Clone)"));
        // The second run does not restore SHIP_ALIVE.
        HelpManager.FIRST_TIME = true;
        Level();
        Program.Wait(4);
        Assert.Equal(0, Count("missile_nuclear(Clone)") + Count("missile(Clone)"));
    }

    [Fact]
    public void ProjectilesMoveUpOrDownWithGrowingSpeed()
    {
        Level();
        GameObject missile = Missile(0, -5, -5);
        Projectil projectil = (Projectil)missile.GetComponent(typeof(Projectil));
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        // Each frame moves the missile by its current speed times the frame time, then adds 0.02
        // to the speed. So -5 + 2·0.5 = -4, then + 2.02·0.5 = -2.99.
        Assert.Equal(-5 + 2 * 0.5f + 2.02f * 0.5f, missile.transform.position.y, 3);
        projectil.currentDirection = GameManager.DIRECTION_DOWN;
        Engine.Frame(0.5f);
        // Turned downward, it moves by 2.04·0.5 to -4.01 and leaves the speed at 2.06.
        Assert.Equal(-2.99f - 2.04f * 0.5f, missile.transform.position.y, 3);
        Assert.Equal(2.06f, projectil.currentSpeed, 3);
    }

    [Fact]
    public void EnemyMissilesSplashAtTheSurfaceAndHitTheShipOnlyWhilePlaying()
    {
        Level();
        // At y -0.3 the two missiles at x ±8 splash at the surface. The one at x 0, y -0.6 reaches
        // the ship.
        GameObject splashing = Missile(1, 8, -0.3f), nuclear = Missile(0, -8, -0.3f), hitting = Missile(1, 0, -0.6f);
        Engine.Frame(FRAME);
        Assert.Equal(2, Count("splash(Clone)"));
        Assert.Equal(1, Count("explosion(Clone)"));
        Assert.Equal(6, GameManager.currentLifes);
        // Of the three, only the nuclear missile stays after splashing; the other splashing
        // missile and the one that hit are removed.
        Assert.Equal(new[] { nuclear }, Engine.objects.Intersect(new[] { splashing, nuclear, hitting }));
        // Outside STATE_PLAYING, a missile at the ship takes no life and stays in the scene.
        Simulator.state = Simulator.STATE_OPENING;
        GameObject late = Missile(1, 1, -0.6f);
        Engine.Frame(FRAME);
        Assert.Equal(6, GameManager.currentLifes);
        Assert.Contains(late, Engine.objects);
    }

    [Fact]
    public void CountersStopMissilesButNotNuclearOnesAndBlastsAbsorbThem()
    {
        Level();
        GameObject counter = Scenes.Body("counter", "counter", 4, -3, 0.5f, 0.5f), missile = Missile(1, 4, -3);
        GameObject nuclearCounter = Scenes.Body("counter", "counter", -8, -3, 0.5f, 0.5f), nuclear = Missile(0, -8, -3);
        GameObject blast = Scenes.Body("blast", "exp_mine_nuclear", 12, -3, 2, 2), absorbed = Missile(1, 12, -3);
        Engine.Frame(FRAME);
        Assert.Equal(1, Simulator.COUNTER_EFFECTIVE);
        // The counter and its missile are both removed. The nuclear missile passes its counter, so
        // both stay. The blast stays after absorbing its missile.
        Assert.Equal(new[] { nuclearCounter, nuclear, blast }, Engine.objects.Intersect(new[] { counter, missile, nuclearCounter, nuclear, blast, absorbed }));
    }

    [Fact]
    public void ChargesAndMinesHitSubmarinesWithinTheirWidthAndTheSeabedEndsTheStreak()
    {
        Level();
        Submarine near = Find<Submarine>(0), far = Find<Submarine>(1);
        Weapon("mine_nuclear", 1.4f, -6);
        Weapon("charge", 8, -7);
        Engine.Frame(FRAME);
        // Both submarines start with 3 lives, as the blast test shows. The nuclear mine takes 2
        // from the near one and the charge takes 1 from the far one; the two hits build a bonus
        // streak of 2.
        Assert.Equal((1, 2, 2), (near.lifes, far.lifes, Simulator.SCORE_BONUS));
        // A second mine takes the far submarine's last 2 lives and removes its object.
        Weapon("mine_nuclear", 8, -7);
        Engine.Frame(FRAME);
        Assert.False(far.IsAlive());
        Assert.DoesNotContain(far.gameObject, Engine.objects);
        // A charge at y -10 hits no submarine and reaches the seabed. That resets SCORE_BONUS,
        // clears IS_PERFECT, and makes the fourth explosion.
        Weapon("charge", 3, -10);
        Engine.Frame(FRAME);
        Assert.Equal(0, Simulator.SCORE_BONUS);
        Assert.False(Simulator.IS_PERFECT);
        Assert.Equal(4, Count("explosion(Clone)"));
    }

    [Fact]
    public void AChargeOnANuclearMineHitsEverySubmarineAtItsXAndOneOnANuclearMissileDestroysIt()
    {
        Level();
        Submarine near = Find<Submarine>(0), far = Find<Submarine>(1);
        // The deep submarine shares x 0 with the mine, to show that the mine's blast reaches
        // submarines at any depth.
        Submarine deep = Scenes.Add<Submarine>(Scenes.Body("submarine", "submarine", 0, -8, 3, 1));
        deep.lifes = 3;
        GameObject mine = Weapon("mine_nuclear", 0, -3), nuclear = Missile(0, -8, -3);
        Weapon("charge", 0, -3);
        Weapon("charge", -8, -3);
        // Cleared first, so the assertion below proves this frame turned it on.
        GraphicsInterface.showBonus = false;
        Engine.Frame(FRAME);
        // The charge on the mine takes all 3 lives from both the near and the deep submarine; the
        // far one keeps its 3.
        Assert.Equal((0, 0, 3), (near.lifes, deep.lifes, far.lifes));
        Assert.Equal((1, 2), (Simulator.NUCLEAR_DESTROYED, Simulator.SCORE_BONUS));
        Assert.True(GraphicsInterface.showBonus);
        Assert.DoesNotContain(mine, Engine.objects);
        Assert.DoesNotContain(nuclear, Engine.objects);
    }

    [Fact]
    public void ANuclearMineBlastHitsASubmarineInsideItThreeTimes()
    {
        Level();
        Submarine near = Find<Submarine>(0), far = Find<Submarine>(1);
        // A 4×4 blast centred on the far submarine takes all three of its lives; the near
        // submarine, outside it, keeps 3.
        Scenes.Add<MineNuclearExplosion>(Scenes.Body("blast", "exp_mine_nuclear", 8, -7, 4, 4));
        Engine.Frame(FRAME);
        Assert.Equal((3, 0), (near.lifes, far.lifes));
    }

    [Fact]
    public void PowerUpsTakeTheirTypesTextureRiseToTheSurfaceAndFloat()
    {
        // The help keeps the level out of play, so no missiles disturb the rising power-ups.
        HelpManager.FIRST_TIME = true;
        Level();
        PowManager pow = Find<PowManager>();
        Texture[] textures = { pow.powSpeed, pow.powCounter, pow.powLife, pow.powCharge, pow.powNuclear };
        // Twenty copies placed off to the left give every powType a chance to appear.
        for (int i = 0; i < 20; i++) Object.Instantiate(pow.gameObject, new Vector3(-30 - i, -8, 0), Quaternion.identity);
        Engine.Frame(FRAME);
        foreach (PowManager each in Object.FindSceneObjectsOfType(typeof(PowManager)))
            Assert.Same(textures[each.powType], each.renderer.material.mainTexture);
        Program.Wait(9);
        float y = pow.transform.position.y;
        // After nine seconds the power-up has reached the surface band; 0.3 s later it has moved
        // again, because it keeps floating.
        Assert.InRange(y, 0.3f, 0.6f);
        Program.Wait(0.3f);
        Assert.NotEqual(y, pow.transform.position.y);
    }

    [Fact]
    public void EffectsRemoveThemselvesAndMoveToTheirPlace()
    {
        // An empty builder leaves only the objects this test makes.
        Engine.buildScene = level => { };
        Engine.LoadLevel(1);
        GameObject explosion = new GameObject("explosion"), score = new GameObject("score");
        Scenes.Add<ScheduleDestroyObject>(explosion).timeLife = 0.5f;
        Scenes.Add<Renderer>(score);
        Scenes.Add<ScoreUp>(score);
        InitAndFinalLocation move = Scenes.Add<InitAndFinalLocation>(new GameObject("label"));
        move.finalLocation = new Vector2(50, 10);
        Program.Wait(0.1f);
        // finalLocation is read as a percentage of the screen: (50, 10) gives half the width and a
        // tenth of the height.
        Assert.Equal(new Vector2(Screen.width / 2, Screen.height / 10f), (Vector2)move.transform.position);
        Assert.True(score.transform.position.y > 0 && score.transform.localScale.x > 1);
        // At 0.6 s the explosion, with its 0.5 s life, is gone; the score is still rising and
        // growing, and it is gone a second later.
        Program.Wait(0.5f);
        Assert.DoesNotContain(explosion, Engine.objects);
        Assert.Contains(score, Engine.objects);
        Program.Wait(1);
        Assert.DoesNotContain(score, Engine.objects);
    }

    [Fact]
    public void MusicAndEffectsPlayTheirClips()
    {
        HelpManager.FIRST_TIME = true;
        Level();
        MusicManager.PlayOnce(0);
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
        EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
        MusicManager.Play(0);
        // PlayOnce prints the clip without "(loop)", and Play prints it with "(loop)".
        Assert.EndsWith("audio: play level_music\naudio: play explosion_nuclear\naudio: play nuclear_missile_launch\naudio: play level_music (loop)\n", output.ToString());
    }

    [Fact]
    public void TheInterstitialShowsOncePerRunAndTheSecondOnlyOnItsRoll()
    {
        Engine.buildScene = level => { };
        Engine.LoadLevel(1);
        for (int i = 0; i < 2; i++)
        {
            // Two interstitial launchers in one run display only once.
            Scenes.Add<AdmobLauncher>(new GameObject("ads")).adType = AdmobLauncher.AdType.INTERSTITIAL;
            Program.Wait(0.1f);
        }
        Assert.Single(output.ToString().Split('\n'), "AdMob interstitial displayed");
        FieldInfo roll = typeof(AdmobLauncherInterstitial).GetField("showBanner", BindingFlags.NonPublic | BindingFlags.Instance);
        bool[] rolls = new bool[10];
        for (int i = 0; i < rolls.Length; i++)
        {
            Engine.LoadLevel(1);
            // Each pass sets the request flag again and marks an interstitial as ready, so only
            // the random roll in showBanner decides whether it displays.
            typeof(AdmobLauncherInterstitial).GetField("requestDisplayInterstitial", STATIC).SetValue(null, true);
            AdMobAndroid.requestInterstital("ready elsewhere");
            AdmobLauncherInterstitial ad = Scenes.Add<AdmobLauncherInterstitial>(new GameObject("ads"));
            ad.adType = AdmobLauncherInterstitial.AdType.INTERSTITIAL;
            // Cleared before the frame, so the check sees only this launcher's output.
            output.GetStringBuilder().Clear();
            Engine.Frame(FRAME);
            rolls[i] = (bool)roll.GetValue(ad);
            Assert.Equal(rolls[i], output.ToString().Contains("interstitial displayed"));
        }
        // Over ten rolls with seed 3, the ad both shows and stays hidden at least once.
        Assert.Contains(true, rolls);
        Assert.Contains(false, rolls);
    }

    [Fact]
    public void ProgressAndRankedScoreAreKeptAcrossRuns()
    {
        SaveLevelTwo();
        GameManager.SetRankedScore();
        // Setting the file again and clearing isInitialized makes Initialize read the saved
        // progress as a new run would.
        PlayerPrefs.file = PlayerPrefs.file;
        typeof(GameManager).GetField("isInitialized", STATIC).SetValue(null, false);
        GameManager.Initialize();
        Assert.True(GameManager.allowContinue);
        Assert.Equal(300, GameManager.rankedScore);
        GameManager.LoadGame();
        // LoadGame without bought items returns the saved values with the level moved on: level 3,
        // 4 lives, 1 nuclear.
        Assert.Equal((3, 300, 4, 6, 1), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears));
    }

    [Fact]
    public void NextLevelStopsAtTheDemoLimitAndBackToMenuLoadsTheMenu()
    {
        int loaded = -1;
        Engine.buildScene = level => loaded = level;
        GameManager.IS_DEMO = true;
        GameManager.currentLevel = 3;
        GameManager.NextLevel();
        // The load happens on the following frame, which then calls the builder.
        Engine.Frame(FRAME);
        Assert.Equal((4, GameManager.LOAD_LEVELS), (GameManager.currentLevel, loaded));
        GameManager.NextLevel();
        Engine.Frame(FRAME);
        // In the demo, level 3 advances to 4. Moving past 4 resets the level to 1 and loads the
        // menu instead.
        Assert.Equal((1, GameManager.LOAD_MENU), (GameManager.currentLevel, loaded));
        GameManager.IS_DEMO = false;
        GameManager.currentLevel = 7;
        GameManager.NextLevel();
        Engine.Frame(FRAME);
        Assert.Equal((8, GameManager.LOAD_LEVELS), (GameManager.currentLevel, loaded));
        GameManager.BackToMenu();
        Engine.Frame(FRAME);
        Assert.Equal(GameManager.LOAD_MENU, loaded);
    }

    [Fact]
    public void TheScoreStringCarriesTheIdsAndTheScoreTimesSeven()
    {
        GameManager.URL_RANKING = "http://rank/?s=";
        GameManager.currentScore = 1234;
        // 1234 × 7 = 8638 ends the string.
        Assert.Matches(@"^http://rank/\?s=[1p045678j]14[1p045678j]14[1p045678j]8638$", GameManager.GenerateScoreString());
        GameManager.ID_GAME = 12;
        Assert.Matches(@"^http://rank/\?s=.212.14.8638$", GameManager.GenerateScoreString());
        // Restored because the static ID carries over into later tests.
        GameManager.ID_GAME = 4;
    }

    [Fact]
    public void SetLanguageMapsTheSystemLanguageAndTextsFallBackToEnglish()
    {
        // German has no mapping, so it falls back to "en" and English text.
        foreach ((SystemLanguage system, string code, string play) in new[] { (SystemLanguage.Spanish, "es", "Jugar"),
            (SystemLanguage.French, "fr", "Jouer"), (SystemLanguage.Turkish, "tr", "Oyna"), (SystemLanguage.German, "en", "Play") })
        {
            Application.systemLanguage = system;
            GameManager.SetLanguage();
            TextLibrary.Initialize();
            Assert.Equal((code, play), (GameManager.LANGUAGE, TextLibrary.GetString(TextLibrary.TEXT_PLAY)));
        }
        Application.platform = RuntimePlatform.IPhonePlayer;
        GameManager.SetLanguage();
        TextLibrary.Initialize();
        Assert.Equal(("", "Play"), (GameManager.LANGUAGE, TextLibrary.GetString(TextLibrary.TEXT_PLAY)));
    }
}
