/// <summary>
/// Power ups that the player has
/// </summary>
public class PlayerPower
{
    public static bool Fire;
    public static bool Beam;
    public static bool Eye;
    public static bool Life;
    public static bool Ufo;
    public static bool SlowMo;
    public static bool Skull;
}
