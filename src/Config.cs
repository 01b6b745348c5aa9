[System.Serializable]
public class Config
{
    // The lite build: it carries the ads and the full-game banner.
    public static bool LITE_VERSION = true;
}
