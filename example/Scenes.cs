// The two scenes as Unity would load them from the game's scene files, which are not written:
// scene 0 the menu, scene 1 the level. Clips, fonts and textures are named placeholders.
using UnityEngine;

public static class Scenes
{
    // The help panel's close button, wired to HelpManager.ClickOnClose by the host.
    public static GUIText helpClose;

    public static void Build(int level)
    {
        if (level == GameManager.LOAD_MENU) Menu();
        else Level();
    }

    static void Menu()
    {
        GameObject menu = new GameObject("menu");
        Add<MusicManager>(menu).auxAudioClips = new AudioClip[] { new AudioClip { name = "menu_music" } };
        Add<FontsManager>(menu).auxFonts = new Font[] { new Font { name = "font_small" }, new Font { name = "font_med" } };
        Add<AdmobLauncher>(menu);
        MainMenu main = Add<MainMenu>(menu);
        main.style = new GUIStyle();
        main.skin = new GUISkin();

        GameObject fade = new GameObject("fade");
        Add<GUITexture>(fade).color = new Color(0, 0, 0, 1);
        main.fade = Add<GUITextureControl>(fade);
        main.loading = Add<GUITextControl>(Text("loading", "Loading...", 0.5f, 0.05f, null).gameObject);
        main.levelInfo = Add<GUITextControl>(Text("levelInfo", "", 0.5f, 0.5f, null).gameObject);

        // The labels one above the other, centred below the banner; each stroke under its label.
        main.startTexture = Text("play", "", 0.5f, 0.35f, null);
        main.startTextureStroke = Text("play_stroke", "", 0.5f, 0.35f, null);
        main.continueGroupOn = new GameObject("continue_group_on");
        main.continueTexture = Text("continue", "", 0.5f, 0.25f, main.continueGroupOn);
        main.continueTextureStroke = Text("continue_stroke", "", 0.5f, 0.25f, main.continueGroupOn);
        main.continueGroupOff = new GameObject("continue_group_off");
        main.continueTextureOff = Text("continue_off", "", 0.5f, 0.25f, main.continueGroupOff);
        main.scoresTexture = Text("scores", "", 0.5f, 0.15f, null);
        main.scoresTextureStroke = Text("scores_stroke", "", 0.5f, 0.15f, null);
        main.fullGameBanner = Add<ButtonCustomized>(new GameObject("fullGameBanner"));
    }

    static void Level()
    {
        Add<Simulator>(new GameObject("simulator"));
        Add<MusicManager>(new GameObject("music")).auxAudioClips = new AudioClip[] { new AudioClip { name = "level_music" } };
        Add<EffectManager>(new GameObject("effects")).auxAudioClips = new AudioClip[] {
            new AudioClip { name = "explosion_water_surface" }, new AudioClip { name = "explosion_underwater" },
            new AudioClip { name = "explosion_nuclear" }, new AudioClip { name = "nuclear_missile_launch" } };

        GameObject help = new GameObject("help");
        Add<GUITexture>(help);
        Add<HelpManager>(help);
        helpClose = Text("help_close", "X", 0.9f, 0.85f, help);

        Body("surface", "surface", 0, 0, 40, 0.2f);
        Body("seabed", "seabed", 0, -10, 40, 0.2f);
        // The hull reaches below the surface, so a missile from under the ship hits it first.
        Add<Ship>(Body("ship", "ship", 0, 0, 4, 1));
        AddSubmarine(0, -6, "missile_nuclear", 0.5f);
        AddSubmarine(8, -7, "missile", 1);

        PowManager pow = Add<PowManager>(Body("powerup", "powerup", -5, -8, 0.5f, 0.5f));
        pow.powSpeed = new Texture2D { name = "pow_speed" };
        pow.powCounter = new Texture2D { name = "pow_counter" };
        pow.powLife = new Texture2D { name = "pow_life" };
        pow.powCharge = new Texture2D { name = "pow_charge" };
        pow.powNuclear = new Texture2D { name = "pow_nuclear" };
        Add<VerticalSlide>(pow.gameObject);

        Add<AdmobLauncherInterstitial>(new GameObject("ads")).adType = AdmobLauncherInterstitial.AdType.INTERSTITIAL;
    }

    // A submarine with three lifes and a launcher child firing a missile with the given tag upward.
    static void AddSubmarine(float x, float y, string missileTag, float rate)
    {
        GameObject submarine = Body("submarine", "submarine", x, y, 3, 1);
        Add<Submarine>(submarine).lifes = 3;

        GameObject missile = Prefab(Body(missileTag, missileTag, 0, 0, 0.3f, 0.8f));
        Projectil projectil = Add<Projectil>(missile);
        projectil.currentDirection = GameManager.DIRECTION_UP;
        projectil.currentSpeed = 2;
        projectil.acceleration = 0.02f;
        ImpactManagerForComplex impact = Add<ImpactManagerForComplex>(missile);
        impact.isEnemyWeapon = true;
        impact.isNuclearMissile = missileTag == "missile_nuclear";
        impact.effectExplosion = Prefab(new GameObject("explosion"));
        impact.effectExplosionWater = Prefab(new GameObject("splash"));
        Add<ScheduleDestroyObject>(impact.effectExplosion);
        Add<ScheduleDestroyObject>(impact.effectExplosionWater);

        GameObject launcher = new GameObject("launcher");
        launcher.transform.position = submarine.transform.position;
        launcher.transform.parent = submarine.transform;
        Launcher launch = Add<Launcher>(launcher);
        launch.@object = missile;
        launch.rate = rate;
        launch.init = 1;
    }

    // An object with a box (renderer and collider) of the given size about its position.
    public static GameObject Body(string name, string tag, float x, float y, float width, float height)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, 0);
        go.transform.localScale = new Vector3(width, height, 1);
        Add<Renderer>(go);
        Add<Collider>(go);
        return go;
    }

    static GUIText Text(string name, string text, float x, float y, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (parent != null) go.transform.parent = parent.transform;
        GUIText guiText = Add<GUIText>(go);
        guiText.text = text;
        guiText.fontSize = 30;
        return guiText;
    }

    // A prefab is an asset, not in the scene: only its copies are.
    static GameObject Prefab(GameObject go)
    {
        Engine.objects.Remove(go);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return (T)go.AddComponent(typeof(T));
    }
}
