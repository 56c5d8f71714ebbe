/*
 * These tests seed gold with Shop, which saves it and opens the shop, then click, drag or install
 * apps through Play's commands and check both the screen texts and the saves. They cover stat
 * upgrades and prices, buying skills, the tab windows and the order in which escape closes them,
 * and equipping skills by dragging icons onto slots. They also cover free gold for installed apps,
 * reward icons, and choosing an opponent up to the unlocked one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    static string Shop(int gold)
    {
        ES2.Save(gold, "mikeGold");
        return Do("click Shop");
    }

    [Fact]
    public void UpgradingAStatSpendsItsPriceAndRaisesItsLevel()
    {
        string screen = Shop(30);
        Assert.Contains("AttackPrice: 25$", screen);
        Assert.Contains("AttackLevel: 1", screen);

        screen = Do("click UpgradeAttack");
        Assert.Contains("NoteTitle: Attack Power", screen);
        Assert.Contains("NoteCost: COST: 25$", screen);

        screen = Do("click Buy");
        // 30 gold less the 25 price leaves 5, and the attack price at level 2 is 50.
        Assert.Contains("Gold: 5$", screen);
        Assert.Contains("AttackPrice: 50$", screen);
        Assert.Contains("AttackLevel: 2", screen);
        Assert.Equal(2, ES2.LoadArray<int>("mikeStat")[0]);
        Assert.Equal(5, ES2.Load<int>("mikeGold"));
    }

    [Fact]
    public void UpgradeButtonsShowOnlyWhenAffordableAndLevelNineIsMax()
    {
        // Attack at level 9 shows MAX, and health at level 2 costs 50, one more than the 49 gold,
        // so both upgrade buttons are hidden while the money upgrade, still at level 1, stays.
        ES2.Save<int>(new[] { 9, 2, 1, 1, 1, 1, 5, 9, 13, 20, 39, 0 }, "mikeStat");
        string screen = Shop(49);
        Assert.Contains("AttackPrice: MAX", screen);
        Assert.Contains("HealthPrice: 50$", screen);
        Assert.Null(GameObject.Find("UpgradeAttack"));
        Assert.Null(GameObject.Find("UpgradeHealth"));
        Assert.NotNull(GameObject.Find("UpgradeMoney"));
    }

    [Fact]
    public void BuyingASkillRemovesItsLockAndIsSaved()
    {
        Shop(20);
        string screen = Do("click SkillsTab", "click Lock0");
        Assert.Contains("NoteTitle: Kick Lv.2", screen);
        Assert.Contains("NoteText: damage 36-60", screen);
        Assert.Contains("NoteDetail: cooldown 11.2sec", screen);
        Assert.Contains("NoteCost: COST: 14$", screen);

        // 20 gold less the 14 cost leaves 6, and the skill's entry in the skill save becomes 1.
        Assert.Contains("Gold: 6$", Do("click Buy"));
        Assert.Null(GameObject.Find("Lock0"));
        Assert.Equal(1, ES2.LoadArray<int>("mikeSkill")[0]);

        // After the next lock is clicked with 6 gold left, no Buy button is present.
        Do("click Lock1");
        Assert.Null(GameObject.Find("Buy"));
    }

    [Fact]
    public void TabsSwitchWindowsAndEscapeClosesTheTopmostFirst()
    {
        Shop(100);
        Do("click SkillsTab");
        Assert.NotNull(GameObject.Find("SkillsWindow"));
        Assert.Null(GameObject.Find("UpgradesWindow"));
        Assert.True(Find<Animator>("SkillsTab").GetBool("Pressed"));
        Assert.False(Find<Animator>("UpgradesTab").GetBool("Pressed"));
        Assert.DoesNotContain("NoteTitle", Do("click Lock0", "click Close"));

        // Dropping skill 1 at 100,600, off every slot, unequips it; its slot value of 0 is checked
        // after leaving for the menu.
        Do("drag 1 100 600", "click Lock0", "click GoldTab", "click FreeGold");
        // Escape first closes the free gold window while the note stays open, then closes the
        // note, then leaves the shop.
        Assert.Contains("NoteTitle", Do("key escape"));
        Assert.Null(GameObject.Find("FreeGoldWindow"));
        Assert.DoesNotContain("NoteTitle", Do("key escape"));
        Assert.Contains("scene: 0Main", Do("key escape"));
        Assert.Equal(0, ES2.LoadArray<int>("mikeStat")[5]);
    }

    [Fact]
    public void SkillsAreEquippedByDragAndDrop()
    {
        Shop(0);
        Do("click SkillsTab");
        Shop shop = Find<Shop>("ShopManager");
        // Punch is skill 5, which the default stats keep in the second slot, stat index 6.
        RectTransform punch = Find<RectTransform>("SkillIcon5");
        Assert.Equal(Find<RectTransform>("Slot2").anchoredPosition, punch.anchoredPosition);

        Find<ShopSkills>("ShopManager").DragStart(punch);
        Assert.Contains("Punch Lv.1", Find<Text>("Specs").text);

        Do("drag 5 100 600");
        // Dropping the icon off the slots zeroes its stat entry, sends the icon back to its grid
        // place and hides the specs.
        Assert.Equal(0, shop.mikeStat[6]);
        Assert.Equal(new Vector2(-50, 250), punch.anchoredPosition);
        Assert.Null(GameObject.Find("Specs"));

        Do("drag 5 940 110");
        // Dropped at 940,110, the icon lands on Slot7, stat index 11.
        Assert.Equal(5, shop.mikeStat[11]);
        Assert.Equal(Find<RectTransform>("Slot7").anchoredPosition, punch.anchoredPosition);

        Do("drag 2 640 110");
        // Skill 2 dropped at 640,110 joins no slot, so the slot values stay as they were and its
        // icon sits at its grid place.
        Assert.Equal(new[] { 1, 0, 9, 13, 20, 39, 5 }, shop.mikeStat[5..]);
        Assert.Equal(new Vector2(-350, 250), Find<RectTransform>("SkillIcon2").anchoredPosition);
    }

    [Fact]
    public void InstalledAppsPayFreeGoldOnceWhileTheWindowIsOpen()
    {
        Shop(0);
        Do("click GoldTab", "click FreeGold");
        // Installing the app while the free gold window is open pays 30 within a second and marks
        // its reward done.
        string screen = Do("install com.example.app3", "wait 1");
        Assert.Contains("Gold: 30$", screen);
        Assert.Contains("Reward3: DOne", screen);
        // Two more seconds add nothing, so the payment is made once, and the app's entry in the
        // achievement save is 1.
        Assert.Contains("Gold: 30$", Do("wait 2"));
        Assert.Equal(1, ES2.LoadArray<int>("mikeArchi")[3]);

        // With the window closed, a newly installed app pays nothing.
        Do("key escape", "install com.example.app4", "wait 2");
        Assert.Equal(30, ES2.Load<int>("mikeGold"));
    }

    [Fact]
    public void RewardIconsOpenTheirAddressAndTheFirstTwoPayOnce()
    {
        Shop(0);
        string screen = Do("click RewardsTab", "click Reward1");
        // The first click on Reward1 opens its address and marks it done, and the gold shows 10
        // after the second click.
        Assert.Contains("url: market://search?q=Elrerex,App1", screen);
        Assert.Contains("Reward1: DOne", screen);
        Assert.Contains("Gold: 10$", Do("click Reward1"));
        Assert.Contains("url: market://search?q=pub:Elrerex", Do("click Reward0"));

        // Reward5 in the free gold window opens its address and brings the gold to 20.
        screen = Do("click GoldTab", "click FreeGold", "click Reward5");
        Assert.Contains("url: market://search?q=Elrerex,App5", screen);
        Assert.Contains("Gold: 20$", screen);

        // Reopening the shop still shows Reward0 and Reward1 as done, so their state is saved.
        screen = Do("key escape", "key escape", "click Shop", "click RewardsTab");
        Assert.Contains("Reward0: DOne", screen);
        Assert.Contains("Reward1: DOne", screen);
    }

    [Fact]
    public void OpponentChoiceStaysWithinBoundsAndPlaysUpToTheUnlockedOne()
    {
        // The first option value is the highest unlocked opponent and the second is the chosen
        // one, so opponent 1 is unlocked and 0 is chosen.
        ES2.Save<int>(new[] { 1, 0, 1 }, "mikeOption");
        string screen = Do("click Shop", "click Play");
        Assert.Contains("Name: TRAINING", screen);
        Assert.Contains("Left: disabled", screen);
        Assert.NotNull(GameObject.Find("Beaten"));

        screen = Do("click Right");
        // DAREDEVIL is opponent 1, the unlocked one, so every control stays enabled.
        Assert.Contains("Name: DAREDEVIL\nHealth: 700\nAttack: 43-63\nSpeed: NORMAL".Replace("\n", System.Environment.NewLine), screen);
        Assert.DoesNotContain("disabled", screen);
        // Opponent 2 is past the unlocked one, so Play is disabled.
        Assert.Contains("Play: disabled", Do("click Right"));
        Assert.Contains("scene: 1Shop", Do("key escape"));

        // With opponent 11 unlocked and 10 chosen, Right reaches DARK LORD, the last opponent, and
        // can go no further.
        ES2.Save<int>(new[] { 11, 10, 1 }, "mikeOption");
        screen = Do("click Play", "click Right");
        Assert.Contains("Name: DARK LORD", screen);
        Assert.Contains("Right: disabled", screen);
        Assert.Contains("scene: Level11", Do("click Play"));
    }
}
