/*
 * Runs the shop scene: it buys stat levels and skill unlocks with saved gold, and grants bonus
 * gold for icon clicks and for detected installed apps. Start loads the saved arrays. Stat and
 * skill buttons fill a shared notification window through SetNotificationTexts, which records the
 * price. ConfirmNotification then applies the purchase using the currentStat and upStat values
 * left by UpgradeStat or UpgradeSkill. Each change is saved through ES2 right away, and Escape or
 * GoLevel save mikeStat before leaving.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

    // SHOP SCRIPT
    [HideInInspector]
    public int[] mikeStat;
    [Header("STATS")]
    public GameObject[] statButtons;
    public Text[] statPrices;
    public int[] statPriceValues;
    private int[] mikeSkill;
    public GameObject[] locks;
    public Slider[] statSliders;
    private int[] mikeArchi;
    public Text goldText;
    private int mikeGold;
    [Header("WINDOWS")]
    public GameObject[] windows;
    public Animator[] buttonAnims;
    [Header("NOTIFICATION")]
    public GameObject notificationBuy;
    public Text[] notificationTexts;
    private ShopStats statter;
    [Header("ARCHIEVEMENT")]
    public string[] archiBundles;
    public string[] archiNames;
    public Text[] archiTexts;
    [Header("SOUNDS")]
    public AudioSource sounder;
    public AudioClip buySound;
    public AudioClip bonusSound;
    private bool upStat;
    /// <summary>
    /// UpgradeStat or UpgradeSkill sets these and ConfirmNotification reads them. currentStat is a
    /// stat index from 0 to 4 or a skill button index from 0 to 43, and upStat says which kind it
    /// is.
    /// </summary>
    private int currentStat;
    private int currentPrice;
    private void Start()
    {
        GameObject.Find("Ads").GetComponent<Ads>().character.SetActive(false); // DISABLES PLAYER
        mikeStat = ES2.LoadArray<int>("mikeStat");
        mikeSkill = ES2.LoadArray<int>("mikeSkill");
        mikeGold = ES2.Load<int>("mikeGold");
        mikeArchi = ES2.LoadArray<int>("mikeArchi");
        statter = GetComponent<ShopStats>();
        SetArchievements();

        goldText.text = mikeGold + "$";
        buttonAnims[0].SetBool("Pressed", true); // FIRST OPEN UPGRADE WINDOW
        SetStatText();

        // mikeSkill and locks share the button index 0 to 43; an owned entry hides its lock.
        for (int i = 0; i < 44; i++) // OPENS/CLOSES SKILL LOCKS
        {
            if (mikeSkill[i] == 1) locks[i].SetActive(false);
        }

        for (int i = 0; i < 5; i++)
        {
            // Sliders show the stat level directly, so they stay in step with the increments made
            // in ConfirmNotification.
            statSliders[i].value = mikeStat[i];
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the innermost window first. The free-gold window goes first and also
            // stops install polling, then the notification window. Only after both are closed does
            // it save mikeStat and return to the main scene.
            if (windows[5].activeInHierarchy)
            {
                windows[5].SetActive(false);
                SetStatText();
                CancelInvoke("CheckApkInstalled");
            }
            else if (windows[4].activeInHierarchy)
            {
                CloseNotification();
            }
            else
            {
                ES2.Save<int>(mikeStat, "mikeStat");
                Application.LoadLevel("0Main");
            }
        }
    }

    /// <summary>
    /// Converts button index i into a skill id for ShopStats. The mapping skips ids 1, 5, 9, 13, 20
    /// and 39, the ones Main equips on the first run, so button 0 shows id 2 and button 43 shows id
    /// 50. currentStat keeps the button index, which ConfirmNotification uses for mikeSkill and
    /// locks.
    /// </summary>
    public void UpgradeSkill (int i)
    {
        currentStat = i; // UPGRADE SKILL 
        upStat = false;
        switch (i)
        {
            case 0:
                i = 2;
                break;
            case 1:
                i = 3;
                break;
            case 2:
                i = 4;
                break;
            case 3:
                i = 6;
                break;
            case 4:
                i = 7;
                break;
            case 5:
                i = 8;
                break;
            case 6:
                i = 10;
                break;
            case 7:
                i = 11;
                break;
            case 8:
                i = 12;
                break;
            case 9:
                i = 14;
                break;
            case 10:
                i = 15;
                break;
            case 11:
                i = 16;
                break;
            case 12:
                i = 17;
                break;
            case 13:
                i = 18;
                break;
            case 14:
                i = 19;
                break;
            case 15:
                i = 21;
                break;
            case 16:
                i = 22;
                break;
            case 17:
                i = 23;
                break;
            case 18:
                i = 24;
                break;
            case 19:
                i = 25;
                break;
            case 20:
                i = 26;
                break;
            case 21:
                i = 27;
                break;
            case 22:
                i = 28;
                break;
            case 23:
                i = 29;
                break;
            case 24:
                i = 30;
                break;
            case 25:
                i = 31;
                break;
            case 26:
                i = 32;
                break;
            case 27:
                i = 33;
                break;
            case 28:
                i = 34;
                break;
            case 29:
                i = 35;
                break;
            case 30:
                i = 36;
                break;
            case 31:
                i = 37;
                break;
            case 32:
                i = 38;
                break;
            case 33:
                i = 40;
                break;
            case 34:
                i = 41;
                break;
            case 35:
                i = 42;
                break;
            case 36:
                i = 43;
                break;
            case 37:
                i = 44;
                break;
            case 38:
                i = 45;
                break;
            case 39:
                i = 46;
                break;
            case 40:
                i = 47;
                break;
            case 41:
                i = 48;
                break;
            case 42:
                i = 49;
                break;
            case 43:
                i = 50;
                break;
        }

        SetNotificationTexts(statter.GetSkillTitle(i), statter.GetSkillDesc(i), statter.GetSkillCooldown(i), statter.GetSkillPrice(i));
    }

    public void SetStatText() // SET UPGRADE SECTION
    {
        for (int i = 0; i < 5; i++)
        {
            // Level 9 is the cap: the price shows MAX and the button hides. Otherwise the price is
            // the level times statPriceValues[i], and the button shows only when gold covers it;
            // for example, level 3 at 20 per level costs 60.
            if (mikeStat[i] == 9)
            {
                statPrices[i].text = "MAX";
                statButtons[i].SetActive(false);
            }
            else
            {
                statPrices[i].text = (mikeStat[i] * statPriceValues[i]) + "$";
                statButtons[i].SetActive(mikeGold >= mikeStat[i] * statPriceValues[i]);
            }
        }
    }

    /// <summary>
    /// The notification price uses fixed per-level factors of 25, 25, 15, 15 and 20. For example,
    /// attack at level 3 costs 75 and critical at level 3 costs 45.
    /// </summary>
    public void UpgradeStat (int i)
    {
        currentStat = i; // UPGRADE STAT
        upStat = true;
        switch (i)
        {
            case 0:
                SetNotificationTexts("Attack Power", "deal more damage", "+%100 per upgrade", mikeStat[0] * 25);
                break;
            case 1:
                SetNotificationTexts("Health Points", "survive longer", "+100 per upgrade", mikeStat[1] * 25);
                break;
            case 2:
                SetNotificationTexts("Critical Chance", "more critical attacks", "+%2 chance per upgrade", mikeStat[2] * 15);
                break;
            case 3:
                SetNotificationTexts("Dodge Chance", "enemy will miss more", "+%2 chance per upgrade", mikeStat[3] * 15);
                break;
            case 4:
                SetNotificationTexts("Money Drop Chance", "get more money", "+%2 chance per upgrade", mikeStat[4] * 20);
                break;
        }
    }

    private void SetNotificationTexts (string title, string desc1, string desc2, int prc)
    {
        notificationTexts[0].text = title;
        notificationTexts[1].text = desc1;
        notificationTexts[2].text = desc2;
        sounder.Play();
        currentPrice = prc;
        notificationTexts[3].text = "COST: " + prc + "$";
        windows[4].SetActive(true); // OPEN NOTIFICATION WINDOW
        // The buy button is only shown when gold covers the price; ConfirmNotification does not
        // check gold again.
        notificationBuy.SetActive(mikeGold >= currentPrice); // CAN USER BUY THAT ITEM OR NOT
    }

    public void CloseNotification ()
    {
        sounder.Play();
        windows[4].SetActive(false);
    }

    public void ConfirmNotification ()
    {
        windows[4].SetActive(false);
        sounder.PlayOneShot(buySound);
        // Deducts the price that SetNotificationTexts stored. A stat purchase raises the level and
        // slider together and refreshes the buy buttons. A skill purchase marks mikeSkill at the
        // button index and hides its lock. Gold is saved after either kind.
        mikeGold -= currentPrice;
        goldText.text = mikeGold + "$";
        if (upStat)
        {
            mikeStat[currentStat]++;
            statSliders[currentStat].value++;
            SetStatText();
            ES2.Save<int>(mikeStat,"mikeStat");
        }
        else
        {
            mikeSkill[currentStat]++;
            locks[currentStat].SetActive(false);
            ES2.Save<int>(mikeSkill, "mikeSkill");
        }
        ES2.Save<int>(mikeGold, "mikeGold");
    }

    public void OpenWindow (int number)
    {
        // Reopening the active tab does nothing, not even the click sound. Only windows 0 to 3 act
        // as tabs, and only tab 0 refreshes stat prices, since gold may have changed.
        if (windows[number].activeInHierarchy)
        {
            return;
        }
        sounder.Play();
        for (int i = 0; i < 4; i++)
        {
            windows[i].SetActive(i == number);
        }
        if (number == 0) SetStatText();
        for (int i = 0; i < 4; i++)
        {
            buttonAnims[i].SetBool("Pressed", number == i);
        }
    }

    public void OpenFreeGold()
    {
        // Polls every second, starting immediately, until Escape cancels it.
        InvokeRepeating("CheckApkInstalled", 0, 1);
        windows[5].SetActive(true);
        sounder.Play();
    }

    private void CheckApkInstalled ()
    {
        // Achievement entries 2 to 12 pair with archiBundles 0 to 10. Each one is granted once:
        // its flag is set to 1, 30 gold is added and the flag array is saved, so later polls skip
        // it.
        for (int i = 2; i < 13; i++)
        {
            if (mikeArchi[i] == 0 && IsAppInstalled(archiBundles[i-2]))
            {
                mikeArchi[i]++;
                SetFreeGold(30);
                ES2.Save<int>(mikeArchi, "mikeArchi");
                archiTexts[i].text = "DOne";
            }
        }
    }

    /// <summary>
    /// Asks the Android PackageManager for a launch intent, and no intent means the app is not
    /// installed. A thrown Java exception is logged and also counts as not installed. Only the
    /// intent is disposed here, since the other Java objects are released by their using
    /// declarations.
    /// </summary>
    public bool IsAppInstalled (string bundleID)
    {
        using AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject LaunchIntent = null;
        try
        {
            LaunchIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (System.Exception e )
        {
            Debug.Log("exception" + e.Message);
        }
        if (LaunchIntent != null) LaunchIntent.Dispose();
        return (LaunchIntent == null) ? false : true;
    }

    public void SetArchievements()
    {
        for (int i = 0; i < 13; i++)
        {
            // A flag of 1 marks a finished achievement; any other value leaves the text as set in
            // the scene.
            if (mikeArchi[i] == 1) archiTexts[i].text = "DOne";
        }
    }

    public void ClickIcon (int i)
    {
        // Icons 0 and 1 open a store page and pay 10 gold once each, tracked in mikeArchi. Other
        // icons only open a store page for archiNames[i].
        if (i == 0 || i == 1)
        {
            if (i == 0)
            {
                Application.OpenURL("market://search?q=pub:Elrerex");
            }
            else
            {
                Application.OpenURL("market://search?q=Elrerex," + archiNames[i]);
            }

            if (mikeArchi[i] == 0) // SET OPEN ONE
            {
                mikeArchi[i]++;
                SetFreeGold(10);
                archiTexts[i].text = "DOne";
                ES2.Save<int>(mikeArchi, "mikeArchi");
            }
        }
        else
        {
            Application.OpenURL("market://search?q=Elrerex," + archiNames[i]);
        }
    }

    private void SetFreeGold (int i)
    {
        // Gold is saved immediately, so the bonus persists even if the player leaves without
        // buying anything.
        mikeGold += i;
        sounder.PlayOneShot(bonusSound);
        goldText.text = mikeGold + "$";
        ES2.Save<int>(mikeGold, "mikeGold");
    }

    public void GoLevel ()
    {
        sounder.Play();
        // Saves mikeStat before loading the battle scene, which reads it back through ES2.
        ES2.Save<int>(mikeStat,"mikeStat");
        Application.LoadLevel("2Victims");
    }
}
