/*
 * Drives the character-skin carousel and a skin's idle texture animation, and mirrors the player's
 * texture onto shots. One-hot TextureAnim marks the current skin (0 to 6), and its index is saved
 * as "CharacterSelect" in PlayerPrefs. NextSkin and PreviousSkin move that flag and restart the
 * changeTexture coroutine. The coroutine cycles the matching texture array on this object's
 * MeshRenderer and keeps Powers one-hot at the same index. Each frame, Update redraws the menu
 * labels and lock icon for the current skin, and SelectSkin confirms it or unlocks it through
 * PlayerPrefs flags, IsFreeBuy or a count of watched ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TexAnimHandler : MonoBehaviour
{
    /// <summary>
    /// Each array is indexed with fixed frame numbers in changeTexture, so it needs at least that
    /// many textures: Robot 3, EvilRobot 5, EyeTexures 7, SmileTexures 2, Alein 6, EvilSkull 2 and
    /// Zombie 2. A shorter array throws once that skin's loop runs.
    /// </summary>
    public Texture2D[] EyeTexures;      // 2
    public Texture2D[] SmileTexures;    // 3   //Smiley
    public Texture2D[] Zombie;           //6
    public Texture2D[] EvilSkull;       // 5  //Evil Skull
    public Texture2D[] Robot;           //0
    public Texture2D[] Alein;           //4   //Alien
    public Texture2D[] RetardRobot;     //not used
    public Texture2D[] EvilRobot;       //1   //Diable Robot
    /// <summary>
    /// Awake fills this from PlayerPower, but once changeTexture reaches its loop, only the entry
    /// at the current skin's index stays true.
    /// </summary>
    public bool[] Powers = new bool[7]; //Available powerups type

    /// <summary>
    /// While true, the next changeTexture run reloads the saved skin from PlayerPrefs instead of
    /// animating. It is cleared after that first load, so later restarts from NextSkin and
    /// PreviousSkin keep the in-memory selection.
    /// </summary>
    private bool StartTexture = true;   //Starting texture 
    /// <summary>
    /// Holds exactly one true entry, the current skin's index. Every branch chain in Update,
    /// SelectSkin, NextSkin, PreviousSkin and changeTexture acts on the first true flag it meets,
    /// so two true flags would make them disagree.
    /// </summary>
    private bool[] TextureAnim = new bool[7];   //Texture type

    /// <summary>
    /// When game start get charracter texture
    /// </summary>
    void Awake ()
    {
        // Assign a power up to the character
        Powers[0] = PlayerPower.Fire;
        Powers[1] = PlayerPower.Beam;
        Powers[2] = PlayerPower.Eye;
        Powers[3] = PlayerPower.Life;
        Powers[4] = PlayerPower.Ufo;
        Powers[5] = PlayerPower.SlowMo;
        Powers[6] = PlayerPower.Skull;

		//Set Texture Animiation to false
		for (int i = 0; i < TextureAnim.Length; i++) {
			TextureAnim [i] = false;
		}
		// Skin 0 is a placeholder until changeTexture runs, because StartTexture makes it replace
		// this flag with the saved "CharacterSelect" value.
		TextureAnim[0] = true;
		StartTexture = true;
		// Started by string name so that StopCoroutine("changeTexture") in NextSkin and
		// PreviousSkin can stop it and any instance it restarts by the same name.
		StartCoroutine("changeTexture");
    }
    /// <summary>
    /// Each frame check skins
    /// </summary>
	void Update()
	{
		// Check if it is shot
		if ((gameObject.name == "Shot" || gameObject.name == "Shot(Clone)") && GameObject.Find("Player") != null)
		{
			// A shot copies whatever frame the player's renderer shows this frame, so it follows
			// the player's skin animation without its own coroutine. When no "Player" object
			// exists, the shot keeps its current texture.
			GetComponent<MeshRenderer>().material.mainTexture = GameObject.Find("Player").GetComponent<MeshRenderer>().material.mainTexture;
		}
        // The labels below only exist in the skin-selection menu, so this block runs only where a
        // "Bubble Text" object can be found.
        if (GameObject.Find("Bubble Text") != null)
        {

            // Only one flag is true, so exactly one branch runs. Each branch writes the power-up
            // label, then either the skin name with the lock icon hidden, or the unlock prompt
            // with the lock shown.
            if (TextureAnim[5])
            {
                // The "PowerUpTxt" label names the special power tied to this skin. It is shown
                // whether or not the skin is unlocked.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 慢动作";
                // "SkinN" == 1 marks skin N as unlocked. A missing key reads as 0, so the skin
                // counts as locked until SelectSkin sets it.
                if (PlayerPrefs.GetInt("Skin5") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "侵略者";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    // With IsFreeBuy the prompt offers a direct unlock. Otherwise it shows the
                    // 20-ad target and the progress stored in "Skin5AdIndex", which SelectSkin
                    // increments after each completed ad.
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" :
                                                 string.Format("观看20次广告获得\n已观看{0}次", PlayerPrefs.GetInt("Skin5AdIndex"));
                    // The lock icon is looked up by path under "Cube Panel" and follows the same
                    // unlocked test as the text above.
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    // The action button's caption matches the path SelectSkin will take for a
                    // locked skin: direct unlock when IsFreeBuy is set, an ad otherwise.
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : "观看广告";
                }
            }
            else if (TextureAnim[4])
            {
                // Skin 4 follows the same pattern as skin 5, with its own power label and keys.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 呼叫飞碟";
                if (PlayerPrefs.GetInt("Skin4") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "阿里安";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    // Skin 4 needs 15 completed ads. This must match the threshold checked in
                    // SelectSkin, or the prompt and the actual unlock will disagree.
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" :  
                                                string.Format("观看15次广告获得\n已观看{0}次", PlayerPrefs.GetInt("Skin4AdIndex"));
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : "观看广告";
                }
            }
            else if (TextureAnim[3])
            {
                // Skin 3 follows the same pattern with keys "Skin3" and "Skin3AdIndex".
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 额外生命";
                if (PlayerPrefs.GetInt("Skin3") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "微笑者";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    // Skin 3 needs 10 completed ads, the same number as SelectSkin's check.
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" :  
                                                string.Format("观看10次广告获得\n已观看{0}次", PlayerPrefs.GetInt("Skin3AdIndex"));
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : "观看广告";
                }
            }
            else if (TextureAnim[2])
            {
                // Skin 2 follows the same pattern with keys "Skin2" and "Skin2AdIndex".
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 方块复制";
                if (PlayerPrefs.GetInt("Skin2") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "眼睛";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    // Skin 2 needs 5 completed ads, the same number as SelectSkin's check.
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" :  
                                                string.Format("观看5次广告获得\n已观看{0}次", PlayerPrefs.GetInt("Skin2AdIndex"));
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : "观看广告";
                }
            }
            else if (TextureAnim[1])
            {
                // Skin 1 follows the same pattern with keys "Skin1" and "Skin1AdIndex".
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 射束";
                if (PlayerPrefs.GetInt("Skin1") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "恶魔机械人";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    // Skin 1 needs 3 completed ads, the lowest threshold. Thresholds climb 3, 5,
                    // 10, 15, 20, 25 from skin 1 to skin 6.
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" :  
                                                        string.Format("观看3次广告获得\n已观看{0}次", PlayerPrefs.GetInt("Skin1AdIndex"));
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : "观看广告";
                }
            }
            else if (TextureAnim[0])
            {
                // Skin 0 has no PlayerPrefs check, so it always shows as unlocked with the select
                // caption.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 方块射击";
                GameObject.Find("Bubble Text").GetComponent<Text>().text = "机械人";
                GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
            }
            else if (TextureAnim[6])
            {
                // Skin 6 is tested last in this chain, but the order does not matter because only
                // one flag is true.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能: 使用护盾";
                if (PlayerPrefs.GetInt("Skin6") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "僵尸";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    // Skin 6 needs 25 completed ads, the highest threshold, the same number as
                    // SelectSkin's check.
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : 
                                                string.Format("观看25次广告获得\n已观看{0}次", PlayerPrefs.GetInt("Skin6AdIndex"));
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = BuildSetting.Instance.IsFreeBuy ? "点击解锁" : "观看广告";
                }
            }
        }
    }

    /// <summary>
    /// Button event of menu, Change to next skin
    /// </summary>
    public void SelectSkin()
    {
        // Button handler that confirms the current skin. An unlocked skin closes the menu at once.
        // A locked skin is unlocked directly when IsFreeBuy is set, or else only after enough
        // completed ads, each counted in PlayerPrefs.
        if (TextureAnim[5])
        {
            // Already unlocked: no purchase or ad, go straight to the closing sequence.
            if (PlayerPrefs.GetInt("Skin5") == 1)
            {
                // The closing sequence fires the camera's "SkinsOff" and the panel's "Next"
                // animator triggers, shows "Select" under "TextName", hides "Change" and
                // re-enables the "Main Menu" button. The same steps appear in every success path
                // below.
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
            }
            else
            {
                // IsFreeBuy skips ads entirely. The flag is saved before the closing sequence, so
                // the skin stays unlocked in later sessions.
                if (BuildSetting.Instance.IsFreeBuy)
                {
                    PlayerPrefs.SetInt("Skin5", 1);
                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    // The callback runs when the ad ends. Only a finished ad (isFinish true)
                    // counts, and a skipped or failed ad changes nothing.
                    ADInterface.Instance.ShowAdvertisement(ADPointType.UnlockCharacterAds, (isFinish) =>
                    {
                        if (isFinish)
                        {
                            // Progress is saved after every completed ad, so it builds up across
                            // taps and sessions even when the threshold is not yet reached.
                            int adIndex = PlayerPrefs.GetInt("Skin5AdIndex") + 1;
                            PlayerPrefs.SetInt("Skin5AdIndex", adIndex);
                            // For example, with "Skin5AdIndex" at 19, one more finished ad makes
                            // 20, which is at least 20, so the skin unlocks and the menu closes.
                            // At 18 it becomes 19 and the menu stays open with the prompt updated
                            // by Update.
                            if (adIndex >= 20)
                            {
                                PlayerPrefs.SetInt("Skin5", 1);
                                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                                GameObject.Find("Change").gameObject.SetActive(false);
                                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                            }

                        }
                    });
                }
                
            }
        }
        else if (TextureAnim[4])
        {
            // Skin 4 takes the same three paths as skin 5.
            if (PlayerPrefs.GetInt("Skin4") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {

                // With IsFreeBuy the skin is unlocked without ads.
                if (BuildSetting.Instance.IsFreeBuy)
                {
                    PlayerPrefs.SetInt("Skin4", 1);
                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    ADInterface.Instance.ShowAdvertisement(ADPointType.UnlockCharacterAds, (isFinish) =>
                    {
                        if (isFinish)
                        {
                            // Each finished ad adds one to "Skin4AdIndex".
                            int adIndex = PlayerPrefs.GetInt("Skin4AdIndex") + 1;
                            PlayerPrefs.SetInt("Skin4AdIndex", adIndex);
                            // Unlocks on the 15th finished ad, the same number as the prompt
                            // Update shows.
                            if (adIndex >= 15)
                            {
                                PlayerPrefs.SetInt("Skin4", 1);
                                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                                GameObject.Find("Change").gameObject.SetActive(false);
                                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                            }

                        }
                    });
                }
                
            }
        }
        else if (TextureAnim[3])
        {
            // Skin 3 takes the same three paths.
            if (PlayerPrefs.GetInt("Skin3") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {

                if (BuildSetting.Instance.IsFreeBuy)
                {
                    PlayerPrefs.SetInt("Skin3", 1);
                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    ADInterface.Instance.ShowAdvertisement(ADPointType.UnlockCharacterAds, (isFinish) =>
                    {
                        if (isFinish)
                        {
                            // Each finished ad adds one to "Skin3AdIndex".
                            int adIndex = PlayerPrefs.GetInt("Skin3AdIndex") + 1;
                            PlayerPrefs.SetInt("Skin3AdIndex", adIndex);
                            // For example, a count of 9 becomes 10 here and unlocks the skin.
                            if (adIndex >= 10)
                            {
                                PlayerPrefs.SetInt("Skin3", 1);
                                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                                GameObject.Find("Change").gameObject.SetActive(false);
                                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                            }

                        }
                    });
                }

               
            }
        }
        else if (TextureAnim[2])
        {
            // Skin 2 takes the same three paths.
            if (PlayerPrefs.GetInt("Skin2") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {

                if (BuildSetting.Instance.IsFreeBuy)
                {
                    PlayerPrefs.SetInt("Skin2", 1);
                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    ADInterface.Instance.ShowAdvertisement(ADPointType.UnlockCharacterAds, (isFinish) =>
                    {
                        if (isFinish)
                        {
                            // Each finished ad adds one to "Skin2AdIndex".
                            int adIndex = PlayerPrefs.GetInt("Skin2AdIndex") + 1;
                            PlayerPrefs.SetInt("Skin2AdIndex", adIndex);
                            // Unlocks on the 5th finished ad.
                            if (adIndex >= 5)
                            {
                                PlayerPrefs.SetInt("Skin2", 1);
                                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                                GameObject.Find("Change").gameObject.SetActive(false);
                                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                            }

                        }
                    });
                }

               
            }
        }
        else if (TextureAnim[1])
        {
            // Skin 1 takes the same three paths.
            if (PlayerPrefs.GetInt("Skin1") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {

                if (BuildSetting.Instance.IsFreeBuy)
                {
                    PlayerPrefs.SetInt("Skin1", 1);
                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    ADInterface.Instance.ShowAdvertisement(ADPointType.UnlockCharacterAds, (isFinish) =>
                    {
                        if (isFinish)
                        {
                            // Each finished ad adds one to "Skin1AdIndex".
                            int adIndex = PlayerPrefs.GetInt("Skin1AdIndex") + 1;
                            PlayerPrefs.SetInt("Skin1AdIndex", adIndex);
                            // Unlocks on the 3rd finished ad.
                            if (adIndex >= 3)
                            {
                                PlayerPrefs.SetInt("Skin1", 1);
                                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                                GameObject.Find("Change").gameObject.SetActive(false);
                                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                            }

                        }
                    });
                }

                
            }
        }
        else if (TextureAnim[0])
        {
            // Skin 0 has no lock, so selecting it always runs the closing sequence.
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
            GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
            GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
            GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
            GameObject.Find("Change").gameObject.SetActive(false);
        }
        else if (TextureAnim[6])
        {
            // Skin 6 takes the same three paths.
            if (PlayerPrefs.GetInt("Skin6") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {

                if (BuildSetting.Instance.IsFreeBuy)
                {
                    PlayerPrefs.SetInt("Skin6", 1);
                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    ADInterface.Instance.ShowAdvertisement(ADPointType.UnlockCharacterAds, (isFinish) =>
                    {
                        if (isFinish)
                        {
                            // Each finished ad adds one to "Skin6AdIndex".
                            int adIndex = PlayerPrefs.GetInt("Skin6AdIndex") + 1;
                            PlayerPrefs.SetInt("Skin6AdIndex", adIndex);
                            // Unlocks on the 25th finished ad.
                            if (adIndex >= 25)
                            {
                                PlayerPrefs.SetInt("Skin6", 1);
                                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                                GameObject.Find("Change").gameObject.SetActive(false);
                                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                            }

                        }
                    });
                }

               
            }
        }
    }

    /// <summary>
    /// Reset the animation status and change to next skin
    /// </summary>
    public void NextSkin()
    {
        // Set the animation to next skin
        if (TextureAnim[5])
        {
            // Moves the one-hot flag from k to k+1 and saves the new index as "CharacterSelect".
            // The new flag is set before the old one is cleared, and the else-if chain ensures
            // only one branch runs per call.
            TextureAnim[6] = true;
            PlayerPrefs.SetInt("CharacterSelect", 6);
            TextureAnim[5] = false;
        }
        else if (TextureAnim[4])
        {
            TextureAnim[5] = true;
            PlayerPrefs.SetInt("CharacterSelect", 5);
            TextureAnim[4] = false;
        }
        else if (TextureAnim[3])
        {
            TextureAnim[4] = true;
            PlayerPrefs.SetInt("CharacterSelect", 4);
            TextureAnim[3] = false;
        }
        else if (TextureAnim[2])
        {
            TextureAnim[3] = true;
            PlayerPrefs.SetInt("CharacterSelect", 3);
            TextureAnim[2] = false;
        }
        else if (TextureAnim[1])
        {
            TextureAnim[2] = true;
            PlayerPrefs.SetInt("CharacterSelect", 2);
            TextureAnim[1] = false;
        }
        else if (TextureAnim[0])
        {
            TextureAnim[1] = true;
            PlayerPrefs.SetInt("CharacterSelect", 1);
            TextureAnim[0] = false;
        }
        else if (TextureAnim[6])
        {
            // Wraps from skin 6 back to skin 0, so repeated calls cycle 0, 1, 2, 3, 4, 5, 6, 0.
            TextureAnim[0] = true;
            PlayerPrefs.SetInt("CharacterSelect", 0);
            TextureAnim[6] = false;
        }

        // Stop coroutine and reset it
        StopCoroutine("changeTexture");
        // Restarting makes the new skin's animation start at once. The running instance may be
        // mid-wait inside the old skin's loop, and StopCoroutine by name stops every instance
        // started with that name on this behaviour.
        StartCoroutine("changeTexture");
    }

    /// <summary>
    /// Reset the animation status and change to previous skin
    /// </summary>
    public void PreviousSkin()
    {
        // Moves the flag from k to k-1 and saves it, the mirror of NextSkin. The check order
        // differs from NextSkin, but only one flag is true, so each index still maps to exactly
        // one neighbour.
        if (TextureAnim[5])
        {
            TextureAnim[4] = true;
            PlayerPrefs.SetInt("CharacterSelect", 4);
            TextureAnim[5] = false;
        }
        else if (TextureAnim[0])
        {
            // Wraps from skin 0 back to skin 6, so repeated calls cycle 0, 6, 5, 4, 3, 2, 1, 0.
            TextureAnim[6] = true;
            PlayerPrefs.SetInt("CharacterSelect", 6);
            TextureAnim[0] = false;
        }
        else if (TextureAnim[1])
        {
            TextureAnim[0] = true;
            PlayerPrefs.SetInt("CharacterSelect", 0);
            TextureAnim[1] = false;
        }
        else if (TextureAnim[2])
        {
            TextureAnim[1] = true;
            PlayerPrefs.SetInt("CharacterSelect", 1);
            TextureAnim[2] = false;
        }
        else if (TextureAnim[3])
        {
            TextureAnim[2] = true;
            PlayerPrefs.SetInt("CharacterSelect", 2);
            TextureAnim[3] = false;
        }
        else if (TextureAnim[4])
        {
            TextureAnim[3] = true;
            PlayerPrefs.SetInt("CharacterSelect", 3);
            TextureAnim[4] = false;
        }
        else if (TextureAnim[6])
        {
            TextureAnim[5] = true;
            PlayerPrefs.SetInt("CharacterSelect", 5);
            TextureAnim[6] = false;
        }

        // Stop coroutine and reset it
        StopCoroutine("changeTexture");
        // Restarted for the same reason as in NextSkin. StartTexture is false by now, so the saved
        // selection is not reloaded and the flag just set here is kept.
        StartCoroutine("changeTexture");
    }

    /// <summary>
    /// Animation coroutine
    /// </summary>
    IEnumerator changeTexture()
    {

        // The first run only restores the saved skin, then hands over to a fresh run that
        // animates. Later runs go straight to the loops.
        if (StartTexture)
        {

            for (int i = 0; i < TextureAnim.Length; i++)
            {
                TextureAnim[i] = false;
            }
            // "CharacterSelect" must hold 0 to 6, the valid indices of TextureAnim. A missing key
            // reads as 0, which selects skin 0 on a first launch.
            TextureAnim[PlayerPrefs.GetInt("CharacterSelect")] = true;
            // Delays the first animating run by at least this short wait after the saved selection
            // is restored.
            yield return new WaitForSeconds(0.01f);
            StartTexture = false;
            // Starts a new instance by name, which takes the else branch because StartTexture is
            // now false. This instance then ends, so only one animator remains.
            StartCoroutine("changeTexture");
        }
        else
        {
            // Only the loop whose flag is true does anything, and it keeps cycling until that flag
            // is cleared. In practice NextSkin and PreviousSkin stop this instance and start a new
            // one rather than letting a loop exit.
            while (TextureAnim[0])
            {
                // Activate powerup 0
                for (int i = 0; i < Powers.Length; i++)
                {
                    // Clearing every entry and then setting this skin's index leaves Powers
                    // one-hot at 0. The result is the same as clearing all entries first and
                    // setting index 0 once after the loop.
                    Powers[i] = false;
                    Powers[0] = true;
                }
                // Each loop body sets frame 0, 1, 2 with waits of 0.6 s, 0.8 s and 0.8 s, about
                // 2.2 s per cycle. The last frame stays up during the next cycle's first wait.
                // WaitForSeconds runs on scaled game time, so a time-scale change stretches or
                // shrinks these intervals.
                yield return new WaitForSeconds(0.6f);
                GetComponent<MeshRenderer>().material.mainTexture = Robot[0];
                yield return new WaitForSeconds(0.8f);
                GetComponent<MeshRenderer>().material.mainTexture = Robot[1];
                yield return new WaitForSeconds(0.8f);
                GetComponent<MeshRenderer>().material.mainTexture = Robot[2];
            }
            while (TextureAnim[1])
            {
                // Activate powerup 1
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[1] = true;
                }
                // Five frames at 0.13 s each give a cycle of about 0.65 s, the fastest animation
                // here.
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[0];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[1];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[2];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[3];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[4];
            }
            while (TextureAnim[2])
            {
                // Activate powerup 2
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[2] = true;
                }
                // Seven eye frames at 0.3 s each give about 2.1 s per cycle.
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[0];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[1];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[2];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[3];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[4];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[5];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[6];
            }
            while (TextureAnim[3])
            {
                // Activate powerup 3
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[3] = true;
                }
                // Two smile frames at 0.4 s each alternate in about 0.8 s.
                yield return new WaitForSeconds(0.4f);
                GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[0];
                yield return new WaitForSeconds(0.4f);
                GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[1];
            }
            while (TextureAnim[4])
            {
                // Activate powerup 4
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[4] = true;
                }
                // After a 0.6 s wait, five 0.23 s steps and a closing 0.5 s hold, a full cycle of
                // the six Alein frames takes about 2.25 s.
                yield return new WaitForSeconds(0.6f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[0];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[1];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[2];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[3];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[4];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[5];
                // This trailing wait makes Alein the only loop that pauses after its last frame
                // instead of before its first.
                yield return new WaitForSeconds(0.5f);
            }
            while (TextureAnim[5])
            {
                // Activate powerup 5
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[5] = true;
                }
                // The two EvilSkull frames alternate every 0.33 s, about 0.66 s per cycle.
                yield return new WaitForSeconds(0.33f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[0];
                yield return new WaitForSeconds(0.33f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[1];
            }
            while (TextureAnim[6])
            {
                // Activate powerup 6
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[6] = true;
                }
                // The two Zombie frames alternate every 1.2 s, about 2.4 s per cycle, the slowest
                // animation here.
                yield return new WaitForSeconds(1.2f);
                GetComponent<MeshRenderer> ().material .mainTexture = Zombie [0];
				yield return new WaitForSeconds (1.2f);
				GetComponent<MeshRenderer> ().material .mainTexture = Zombie [1];
            }
        }
    }
}
