/*
 * Runs the title screen. Start sets up the static managers, localizes and sizes the menu labels,
 * and schedules the options to become active after two seconds; for the lite build it also
 * schedules the banner in and out. Update starts the music once, fades the screen in, then lets
 * the options settle and polls clicks on the labels. Choosing play or continue sets onFadeOn,
 * which fades the screen out and then loads the level scene. ButtonDown and ButtonDrag scroll the
 * credits, which OnGUI draws in a window while showingCredits is set.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    public GUITextureControl fade;
    public GUITextControl loading;
    public GUITextControl levelInfo;
    public GUIStyle style;
    public GUISkin skin;
    public ButtonCustomized buttonOpenFeint;

    public GUIText startTexture;
    public GUIText startTextureStroke;
    public GUIText continueTexture;
    public GUIText continueTextureOff;
    public GUIText continueTextureStroke;
    public GameObject continueGroupOn;
    public GameObject continueGroupOff;
    public GUIText scoresTexture;
    public GUIText scoresTextureStroke;

    private bool onFadeOff;
    private bool onFadeOn;
    private bool showLoading;

    private int toolbarInt = 0; // Integer que almacena la opción elegida
    private string[] toolbarStrings; // Array con las cadenas de textos para cada opción

    /// <summary>
    /// Vertical motion of the options. currentOptionsY starts above the screen at initOptionsY and
    /// falls under grav until Update clamps it at finalOptionsY. During the fade-out it moves the
    /// other way with double gravity.
    /// </summary>
    private float initOptionsY;
    private float finalOptionsY;
    private float currentOptionsY;
    private float impulse;
    private float currentImpulse;
    private float speedY;
    private float grav;
    private float friction;
    private bool optionsEnabled;
    private bool musicPlaying;

    /// <summary>
    /// Credits scrolling. creditsCurrentY is the label's y offset, and ButtonDrag keeps it between
    /// -creditsLimit and 0.
    /// </summary>
    private bool showingCredits;
    private int creditsModY;
    private int creditsCurrentY;
    private Vector3 mousePosition;

    private GUIContent contentCredits;
    private float textHeight;
    private float creditsLimit;
    private float creditsWindowVisible;

    public ButtonCustomized fullGameBanner;
    public float vSbarValue = 0.0f;

    public MainMenu()
    {

    }

    public void Start()
    {
        GameManager.Initialize();
        TextLibrary.Initialize();
        WindowManager.Initialize();

        onFadeOff = true;
        onFadeOn = false;
        showLoading = false;
        showingCredits = false;
        // The visible margin is a tenth of the credits window height; for example, a height of 600
        // gives 60.
        creditsWindowVisible = 10 * WindowManager.rectImageAndTextWindow.height/100;

        startTexture.text = TextLibrary.GetString(TextLibrary.TEXT_PLAY);
        startTextureStroke.text = TextLibrary.GetString(TextLibrary.TEXT_PLAY);

        continueTexture.text = TextLibrary.GetString(TextLibrary.TEXT_CONTINUE);
        continueTextureStroke.text = TextLibrary.GetString(TextLibrary.TEXT_CONTINUE);
        continueTextureOff.text = TextLibrary.GetString(TextLibrary.TEXT_CONTINUE);

        scoresTexture.text = TextLibrary.GetString(TextLibrary.TEXT_SCORES);
        scoresTextureStroke.text = TextLibrary.GetString(TextLibrary.TEXT_SCORES);

        // The font size scales from 50 at a width of 1024. With integer math, a width of 800 gives
        // 40000/1024 = 39.
        int fontSize = Screen.width * 50 / 1024;
        startTexture.fontSize = fontSize;
        startTextureStroke.fontSize = fontSize;
        continueTexture.fontSize = fontSize;
        continueTextureStroke.fontSize = fontSize;
        continueTextureOff.fontSize = fontSize;
        scoresTexture.fontSize = fontSize;
        scoresTextureStroke.fontSize = fontSize;

        // Only one of the two continue groups is active, so the greyed version shows when
        // continuing is not allowed.
        if(GameManager.allowContinue)
        {
            continueGroupOn.active = true;
            continueGroupOff.active = false;
        }
        else
        {
            continueGroupOn.active = false;
            continueGroupOff.active = true;
        }

        // Screen size is read in Start, once the screen is set up; integer division truncates,
        // e.g. 800/40 gives 20.
        initOptionsY = -Screen.height/10;
        // For a height of 800, the options fall from -80 toward 20.
        finalOptionsY = Screen.height/40;
        currentOptionsY = initOptionsY;
        impulse = 8;
        currentImpulse = 0;
        speedY = 0.2f;
        grav = 0.5f;
        friction = 0.8f;

        optionsEnabled = false;

        loading.Initialize();
        loading.Invisible();

        levelInfo.Invisible();

        // Clicks on the options are ignored until this fires two seconds after Start.
        Invoke("OptionsEnabled", 2);

        creditsCurrentY = 0;

        fullGameBanner.Initialize((Texture2D)Resources.Load("fullGameBanner", typeof(Texture2D)));
        // The first point is the centered banner shifted one screen width to the right; the second
        // point is the centered position itself.
        fullGameBanner.SetLocation(new Vector2(Screen.width/2-WindowManager.rectFullGameBanner.width/2+Screen.width, Screen.height/2-WindowManager.rectFullGameBanner.height/2), new Vector2(Screen.width/2-WindowManager.rectFullGameBanner.width/2, Screen.height/2-WindowManager.rectFullGameBanner.height/2));
        fullGameBanner.SetDimension(WindowManager.rectFullGameBanner.width, WindowManager.rectFullGameBanner.height);

        if(Config.LITE_VERSION)
        {
            // In the lite build the banner enters at 2 seconds and leaves at 10 seconds.
            Invoke("EnterBanner", 2);
            Invoke("ExitBanner", 10);
        }

        // The device screen will not dim while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void EnterBanner()
    {
        fullGameBanner.ButtonEnter();
    }

    public void ExitBanner()
    {
        fullGameBanner.ButtonExit();
    }

    public void LaunchNewGame()
    {
        GameManager.NewGame();
        onFadeOn = true;
    }

    public void LaunchSavedGame()
    {
        GameManager.LoadGame();
        onFadeOn = true;
    }

    public void LaunchMoreGames()
    {
        Application.OpenURL(GameManager.URL_DIGITAL_STORE);
    }

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) Application.Quit();


        // musicPlaying starts false, so the first Update starts track 0 looping, and later frames
        // skip this.
        if(!musicPlaying)
        {
            MusicManager.Play(0);
            musicPlaying = true;
        }

        // Fading in, fading out and the interactive options exclude each other, so no click is
        // handled during either fade.
        if(onFadeOff)
        {
            if(!fade.IsFadeOffCompleted())
            {
                fade.FadeOff();
            }
            else
            {
                onFadeOff = false;
            }
        }
        else if(onFadeOn)
        {
            if(!fade.IsFadeOnCompleted())
            {
                // The level text and loading label are set and shown on every frame of the
                // fade-out.
                levelInfo.SetText(TextLibrary.GetString(TextLibrary.TEXT_LEVEL)+" "+GameManager.currentLevel);
                loading.Visible();
                levelInfo.Visible();

                // Subtracting a speed that grows by twice grav each frame pulls the options away
                // faster and faster during the fade-out.
                currentOptionsY -= speedY;
                speedY += grav*2;

                fade.FadeOn();
            }
            else
            {
                // The level scene is loaded only after the fade-out has fully finished.
                Application.LoadLevel(GameManager.LOAD_LEVELS);
            }
        }
        else if(!onFadeOn && optionsEnabled)
        {
            // At a height of 800, speedY starts at 0.2 and grows by 0.5 each frame, giving -79.8,
            // then -79.1, and so on. Once y reaches 20 it is clamped and the speed is zeroed.
            if(currentOptionsY>=finalOptionsY)
            {
                currentOptionsY = finalOptionsY;
                speedY = 0;
            }
            else
            {
                currentOptionsY -= currentImpulse;
                currentImpulse *= friction;
                currentOptionsY += speedY;
                speedY += grav;
            }

            // At most one label acts per click, checked in the order start, scores, continue.
            if(startTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {
                Debug.Log("pulso start");
                ExitBanner();
                LaunchNewGame();
            }
            else if(scoresTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {
                Debug.Log("pulso scores");
                // Sign-in is requested only when needed, and the leaderboard is shown either way.
                if(!CustomPlayGameServices.IsSignedIn())     CustomPlayGameServices.SignIn();
                CustomPlayGameServices.ShowLeaderboard();
            }
            else if(continueTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0))
            {
                Debug.Log("pulso continue");
                // A click on continue does nothing unless allowContinue is set.
                if(GameManager.allowContinue)
                {
                    ExitBanner();
                    LaunchSavedGame();
                }
            }
        }
    }

    public void OptionsEnabled()
    {
        optionsEnabled = true;
    }

    public void ButtonDown ()
    {
        // The press point is recorded only while the credits show, so ButtonDrag can measure
        // movement from it.
        if(showingCredits)  mousePosition = Input.mousePosition;
        if(fullGameBanner.CheckHitTexture())
        {
            ExitBanner();
            Application.OpenURL(GameManager.URL_FULL_GAME);
        }
    }

    public void ButtonDrag ()
    {
        if(showingCredits)
        {
           Vector3 newMousePosition = Input.mousePosition;
           // Moving the pointer up by 30 gives -30, which scrolls the text up. From an offset of 0
           // with a limit of 200, that gives -30, and further dragging stops at -200.
           creditsModY = (int)(mousePosition.y - newMousePosition.y);
           creditsCurrentY += creditsModY;

           if(creditsCurrentY < -creditsLimit)        creditsCurrentY = (int)(-creditsLimit);
           else if(creditsCurrentY > 0)               creditsCurrentY = 0;

            // The anchor moves to the current point, so each drag event adds only the movement
            // since the previous one.
            mousePosition = Input.mousePosition;
        }
    }

    public void WindowCredits (int windowID) {
        GUI.skin = skin;

        SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);

        Rect rect = new Rect (WindowManager.rectImageAndTextWindow.x - WindowManager.rectImageAndTextWindow.width/10,
                                creditsCurrentY,
                                WindowManager.rectImageAndTextWindow.width,
                                textHeight);

        // The whole credits text is drawn in one label whose y is the scroll offset, so scrolling
        // moves the label inside the window.
        GUI.Label(rect, TextLibrary.GetString(TextLibrary.TEXT_CREDITS) );

        if (GUI.Button (WindowManager.rectButtonClose, WindowManager.closeTexture))
        {
            showingCredits = false;
        }

        Rect scrollBarRect = new Rect (WindowManager.rectImageAndTextWindow.x + WindowManager.rectButtonClose.width/20,
                                WindowManager.rectButtonClose.y + WindowManager.rectButtonClose.height/2,
                                WindowManager.rectImageAndTextWindow.width/80,
                                WindowManager.rectImageAndTextWindow.height - WindowManager.rectButtonClose.height);

        // The scrollbar's value is -creditsCurrentY, from 0 to creditsLimit. Its return value is
        // discarded, so it only shows the position.
        GUI.VerticalScrollbar(scrollBarRect, -creditsCurrentY, 0.2f, 0, creditsLimit);
    }

    public void OnGUI()
    {
        style.font = FontsManager.fonts[FontsManager.FONT_MED];

        if(!onFadeOn)
        {
            if(!showingCredits)
            {
               if(GUI.changed)
               {
                    if(GameManager.allowContinue)
                    {
                        switch (toolbarInt)
                        {
                            case 0:
                                ExitBanner();
                                LaunchNewGame();
                                break;
                            case 1:
                                ExitBanner();
                                LaunchSavedGame();
                                break;
                            case 2:
                                ExitBanner();
                                LaunchMoreGames();
                                break;
                        }
                    }
                    else
                    {
                        switch (toolbarInt)
                        {
                            case 0:
                                ExitBanner();
                                LaunchNewGame();
                                break;
                            case 1:
                                ExitBanner();
                                LaunchMoreGames();
                                break;
                        }
                    }
               }
            }
            else
            {
                //load the skin
                GUI.skin = skin;

                // The text height is measured again on every OnGUI pass, using the current skin
                // and the window width.
                contentCredits = new GUIContent(TextLibrary.GetString(TextLibrary.TEXT_CREDITS));
                textHeight = GUI.skin.label.CalcHeight(contentCredits, WindowManager.rectImageAndTextWindow.width);

                // If the text fits, the limit is just the visible margin; otherwise it is the
                // overflow. For example, text 1000 high with a margin of 60 can scroll up to 940.
                creditsLimit = textHeight<=WindowManager.rectImageAndTextWindow.height ? creditsWindowVisible : textHeight - creditsWindowVisible;

                SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);

                // WindowCredits is the callback that draws the contents of window 0.
                GUI.Window (0, WindowManager.rectImageAndTextWindow, WindowCredits, "");
            }
        }
    }

    /// <summary>
    /// Sets the chosen font on the label, window and button styles of the given skin.
    /// </summary>
    public void SetSkinFont(GUISkin skin, int fontId)
    {
        skin.label.font = FontsManager.fonts[fontId];
        skin.window.font = FontsManager.fonts[fontId];
        skin.button.font = FontsManager.fonts[fontId];
    }
}
