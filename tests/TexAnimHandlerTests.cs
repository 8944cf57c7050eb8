/*
 * Tests TexAnimHandler through the scene Program.BuildScene makes: the texture frames and single
 * power the player shows, the shot's texture, the labels and lock for unlocked, ad-locked and
 * free-buy skins, browsing with wrap-around, and how selecting, watching ads or a free-buy build
 * unlocks a skin and closes the menu. The constructor, which xUnit runs before each test, deletes
 * PlayerPrefs, turns IsFreeBuy off and makes ads not finish. That state is static and PlayerPrefs
 * share one file, so parallel test runs are turned off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of TexAnimHandler, in the scene that the example builds
/// </summary>
public class TexAnimHandlerTests
{
    /// <summary>
    /// Indexed by CharacterSelect: skin texture prefixes as Character names them, then the ads each
    /// skin needs, its name label and its power label; skin 0 needs no ads.
    /// </summary>
    static readonly string[] Skins = { "Robot", "EvilRobot", "EyeTexures", "SmileTexures", "Alein", "EvilSkull", "Zombie" };
    static readonly int[] AdsToUnlock = { 0, 3, 5, 10, 15, 20, 25 };
    static readonly string[] Names = { "机械人", "恶魔机械人", "眼睛", "微笑者", "阿里安", "侵略者", "僵尸" };
    static readonly string[] PowerTexts = { "方块射击", "射束", "方块复制", "额外生命", "呼叫飞碟", "慢动作", "使用护盾" };

    public TexAnimHandlerTests()
    {
        PlayerPrefs.DeleteAll();
        BuildSetting.Instance.IsFreeBuy = false;
        ADInterface.Instance.AdFinishes = false;
    }

    /// <summary>
    /// Saves the skin before BuildScene, so the new scene's handler finds it.
    /// </summary>
    static TexAnimHandler StartOn(int skin)
    {
        PlayerPrefs.SetInt("CharacterSelect", skin);
        return Program.BuildScene();
    }

    /// <summary>
    /// PowerAlone(2) gives false, false, true, false, false, false, false.
    /// </summary>
    static bool[] PowerAlone(int skin) => Enumerable.Range(0, 7).Select(i => i == skin).ToArray();

    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static string ChangeLabel() => GameObject.Find("TextName").transform.Find("Change").Find("Text").GetComponent<Text>().text;

    static bool LockShown() => GameObject.Find("Cube Panel").transform.Find("Buble").Find("Lock").gameObject.activeSelf;

    static bool MenuClosed()
    {
        var textName = GameObject.Find("TextName").transform;
        return GameObject.Find("Main Camera").GetComponent<Animator>().GetBool("SkinsOff")
            && GameObject.Find("Cube Panel").GetComponent<Animator>().GetBool("Next")
            && textName.Find("Select").gameObject.activeSelf
            && !textName.Find("Change").gameObject.activeSelf
            && GameObject.Find("Main Menu").GetComponent<Button>().enabled;
    }

    [Fact]
    public void StartShowsTheSavedSkinFramesWithItsPowerAlone()
    {
        var player = StartOn(1);

        // 0.8 seconds is 40 frames, in which all five EvilRobot frames must appear in order.
        Assert.Equal(new[] { "EvilRobot 0", "EvilRobot 1", "EvilRobot 2", "EvilRobot 3", "EvilRobot 4" }, Program.RunFrames(player, 0.8f));
        Assert.Equal(PowerAlone(1), player.Powers);
    }

    [Fact]
    public void ShotWearsThePlayersTexture()
    {
        var player = Program.BuildScene();
        Program.RunFrames(player, 1f);
        var shot = Program.Shoot();
        // A very short frame lets the new shot's Update and due coroutines run once with the clock
        // barely moved.
        Engine.Frame(0.001f);

        Assert.Equal("Robot 0", shot.GetComponent<MeshRenderer>().material.mainTexture.name);
    }

    [Fact]
    public void UnlockedSkinShowsItsNameAndNoLock()
    {
        var player = Program.BuildScene();
        for (int skin = 0; skin < 7; skin++)
        {
            // Unlocks the current skin just before the frame that is expected to refresh its
            // labels.
            PlayerPrefs.SetInt("Skin" + skin, 1);
            Engine.Frame(0.02f);
            Assert.Equal(("特殊技能: " + PowerTexts[skin], Names[skin], "选择", false), (Label("PowerUpTxt"), Label("Bubble Text"), ChangeLabel(), LockShown()));
            player.NextSkin();
        }
    }

    [Fact]
    public void LockedSkinShowsItsAdProgressAndTheLock()
    {
        var player = Program.BuildScene();
        for (int skin = 1; skin < 7; skin++)
        {
            // The watched count equals the skin index, so skin 3, for one, expects 10 ads needed
            // and 3 watched.
            PlayerPrefs.SetInt("Skin" + skin + "AdIndex", skin);
            player.NextSkin();
            Engine.Frame(0.02f);
            Assert.Equal(($"观看{AdsToUnlock[skin]}次广告获得\n已观看{skin}次", "观看广告", true), (Label("Bubble Text"), ChangeLabel(), LockShown()));
        }
    }

    [Fact]
    public void LockedSkinOffersToUnlockInAFreeBuyBuild()
    {
        BuildSetting.Instance.IsFreeBuy = true;
        StartOn(6);
        Engine.Frame(0.02f);

        Assert.Equal(("点击解锁", "点击解锁", true), (Label("Bubble Text"), ChangeLabel(), LockShown()));
    }

    [Fact]
    public void BrowseStepsThroughTheSevenSkinsAndWraps()
    {
        var player = Program.BuildScene();
        void Press(System.Action button, int skin)
        {
            button();
            Assert.Equal(skin, PlayerPrefs.GetInt("CharacterSelect"));
            // SkipWhile drops the previous skin's frames shown before the switch took effect.
            var shown = Program.RunFrames(player, 2.5f).SkipWhile(texture => !texture.StartsWith(Skins[skin] + " "));
            Assert.Equal(new[] { Skins[skin] + " 0", Skins[skin] + " 1" }, shown.Take(2));
            Assert.Equal(PowerAlone(skin), player.Powers);
        }
        // Next walks 1 to 6 and wraps to 0; Previous then wraps 0 to 6 and walks back down.
        foreach (var skin in new[] { 1, 2, 3, 4, 5, 6, 0 })
            Press(player.NextSkin, skin);
        foreach (var skin in new[] { 6, 5, 4, 3, 2, 1, 0 })
            Press(player.PreviousSkin, skin);
    }

    [Fact]
    public void SelectingAnUnlockedSkinClosesTheMenu()
    {
        for (int skin = 0; skin < 7; skin++)
        {
            PlayerPrefs.SetInt("Skin" + skin, 1);
            // PlayerPrefs survive the rebuilt scene, so skins unlocked in earlier passes stay
            // unlocked.
            StartOn(skin).SelectSkin();
            Assert.True(MenuClosed(), "skin " + skin);
        }
    }

    [Fact]
    public void AnAdNotWatchedToTheEndCountsNothing()
    {
        for (int skin = 1; skin < 7; skin++)
        {
            // With AdFinishes off the ad count stays 0 and the menu stays open.
            StartOn(skin).SelectSkin();
            Assert.Equal((0, false), (PlayerPrefs.GetInt("Skin" + skin + "AdIndex"), MenuClosed()));
        }
    }

    [Fact]
    public void WatchedAdsUnlockTheSkinAtItsCount()
    {
        ADInterface.Instance.AdFinishes = true;
        for (int skin = 1; skin < 7; skin++)
        {
            var player = StartOn(skin);
            // One select short of the count: for skin 1, two selects leave AdIndex at 2 and the
            // skin locked; the third unlocks it.
            for (int ad = 1; ad < AdsToUnlock[skin]; ad++)
                player.SelectSkin();
            Assert.Equal((AdsToUnlock[skin] - 1, 0, false), (PlayerPrefs.GetInt("Skin" + skin + "AdIndex"), PlayerPrefs.GetInt("Skin" + skin), MenuClosed()));

            player.SelectSkin();
            Assert.Equal((1, true), (PlayerPrefs.GetInt("Skin" + skin), MenuClosed()));
        }
    }

    [Fact]
    public void AFreeBuyBuildUnlocksAtOnce()
    {
        BuildSetting.Instance.IsFreeBuy = true;
        for (int skin = 1; skin < 7; skin++)
        {
            StartOn(skin).SelectSkin();
            Assert.Equal((1, true), (PlayerPrefs.GetInt("Skin" + skin), MenuClosed()));
        }
    }
}
