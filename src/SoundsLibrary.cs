/// <summary>
/// Indices into EffectManager's clip array, passed to EffectManager.PlaySound to pick an effect.
/// </summary>
[System.Serializable]
public class SoundsLibrary
{
    public static int EXPLOSION_WATER_SURFACE = 0;
    public static int EXPLOSION_UNDERWATER    = 1;
    public static int EXPLOSION_NUCLEAR       = 2;
    public static int GEN_NUCLEAR_MISSILE     = 3;
}
