// Stand-in for the game's ad service. No ad can be shown here: every ad is reported at once
// as not watched to the end, unless a test sets AdFinishes.
using System;

public enum ADPointType
{
    UnlockCharacterAds
}

public class ADInterface
{
    public static readonly ADInterface Instance = new ADInterface();

    public bool AdFinishes;     //Only a test sets it

    public void ShowAdvertisement(ADPointType type, Action<bool> isFinish)
    {
        isFinish(AdFinishes);
    }
}
