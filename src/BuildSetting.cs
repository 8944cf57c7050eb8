/// <summary>
/// Settings of this build
/// </summary>
public class BuildSetting
{
    public static readonly BuildSetting Instance = new BuildSetting();

    public bool IsFreeBuy;  //Locked skins unlock without ads
}
