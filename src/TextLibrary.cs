/// <summary>
/// The menu's texts in the game's language (GameManager.LANGUAGE), by id.
/// </summary>
[System.Serializable]
public class TextLibrary
{
    public static int TEXT_PLAY     = 0;
    public static int TEXT_CONTINUE = 1;
    public static int TEXT_SCORES   = 2;
    public static int TEXT_LEVEL    = 3;
    public static int TEXT_CREDITS  = 4;

    private static string[] TEXTS_EN = new string[] { "Play", "Continue", "Scores", "Level", "Credits" };
    private static string[] TEXTS_ES = new string[] { "Jugar", "Continuar", "Puntuaciones", "Nivel", "Créditos" };
    private static string[] TEXTS_FR = new string[] { "Jouer", "Continuer", "Scores", "Niveau", "Crédits" };
    private static string[] TEXTS_TR = new string[] { "Oyna", "Devam", "Skorlar", "Seviye", "Emeği geçenler" };
    private static string[] texts;

    public static void Initialize()
    {
        // English when no table fits, as on an iPhone with no saved language.
        if(GameManager.LANGUAGE == "es")        texts = TEXTS_ES;
        else if(GameManager.LANGUAGE == "fr")   texts = TEXTS_FR;
        else if(GameManager.LANGUAGE == "tr")   texts = TEXTS_TR;
        else                                    texts = TEXTS_EN;
    }

    public static string GetString(int textId)
    {
        return texts[textId];
    }
}
