// The start's scene data: each scene of the game built in code, in build order, with just the objects,
// components and inspector values that the scripts use. Sprites and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each build runs inside Engine.Frame after the old scene's root objects are gone, and only
/// creates objects and sets fields; the scripts' Start methods run on the following frame.
/// </summary>
public static class Scenes
{
    /// <summary>Each object's overlay child (a lock, a cooldown); while it is active it covers the object.</summary>
    static readonly Dictionary<GameObject, GameObject> overlays = new Dictionary<GameObject, GameObject>();

    /// <summary>Health, attack range and attack timer of each level's enemy, as the Victims table lists them.</summary>
    static readonly (int health, float min, float max, float timer)[] enemies =
    {
        (350, 0, 0, 1000), (700, 43, 63, 2), (2500, 51, 71, 2), (5500, 78, 108, 3), (12000, 70, 98, 2), (15000, 66, 90, 1.5f),
        (20000, 96, 132, 2), (35000, 101, 137, 1.5f), (50000, 148, 267, 2), (65000, 169, 320, 2), (80000, 227, 481, 3), (100000, 168, 392, 1.5f),
    };

    /// <summary>The skills on sale, in the shop's order; the others are the starting skills.</summary>
    static readonly int[] skillsOnSale = Enumerable.Range(1, 50).Except(new[] { 1, 5, 9, 13, 20, 39 }).ToArray();

    /// <summary>
    /// The index in Engine.scenes follows this order, so a numeric load picks 0Main at 0, 1Shop at
    /// 1, 2Victims at 2, Level0 to Level11 at 3 to 14 and WinLoose at 15.
    /// </summary>
    public static void Register()
    {
        Add("0Main", Menu);
        Add("1Shop", Shop);
        Add("2Victims", Victims);
        for (int i = 0; i < 12; i++)
        {
            // A fresh copy per pass: the lambdas run later, and capturing i itself would give
            // every one the value 12, past the end of enemies.
            int level = i;
            Add("Level" + level, () => Level(level));
        }
        Add("WinLoose", WinLoose);
    }

    /// <summary>A scene load ends the last scene's overlays with their objects.</summary>
    static void Add(string name, Action build) => Engine.AddScene(name, () =>
    {
        // Clearing first drops entries whose objects the load has just removed, so Covered only
        // knows the new scene's overlays.
        overlays.Clear();
        build();
    });

    /// <summary>
    /// An object with no overlay, or with its overlay switched off, counts as uncovered.
    /// </summary>
    public static bool Covered(GameObject o) => overlays.TryGetValue(o, out GameObject overlay) && overlay.activeSelf;

    /// <summary>
    /// Every object gets a RectTransform, which Host.Drag and DragObject look up; the position is
    /// set after parenting, so x and y are relative to the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<RectTransform>();
        if (parent != null) o.transform.SetParent(parent.transform);
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Clickable(string name, GameObject parent, Action onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The overlay is made a child of the object it covers, so it goes with that object; a second
    /// overlay on the same object would replace the first in the map.
    /// </summary>
    static GameObject Overlay(string name, GameObject covered)
    {
        GameObject overlay = Make(name, covered);
        overlays[covered] = overlay;
        return overlay;
    }

    /// <summary>
    /// Sprites named name0 up to name(count-1): Blank("skill", 50) gives skill0 to skill49.
    /// </summary>
    static Sprite[] Blank(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    static AudioClip Sound(string name) => new AudioClip { name = name };

    static AnimationEvent Event(string function, float time) => new AnimationEvent { functionName = function, time = time };

    static GameObject[] SoundIcons(GameObject parent) =>
        new[] { Label("SoundOn", parent, "sound on").gameObject, Label("SoundOff", parent, "sound off").gameObject };

    static void Menu()
    {
        // The hero is built before Ads: a second copy of Ads removes itself with its hero.
        GameObject adsObject = Make("Ads");
        // The hero is a hidden child of Ads, so it stays across loads along with the Ads object
        // that Ads.Awake keeps.
        GameObject hero = Hidden(Make("Hero", adsObject));
        hero.AddComponent<Hero>().cam = Make("HeroCamera", hero).transform;
        Animator heroAnimator = hero.AddComponent<Animator>();
        // Setting the hero animator's Skill parameter to n starts clip Skilln; at speed 1 it sends
        // Damage after 0.5 s of game time, 25 frame steps, and FinishAttack at 50, when the clip
        // of length 1 ends.
        for (int skill = 1; skill <= 50; skill++)
            heroAnimator.clips.Add(new AnimationClip { name = "Skill" + skill, intParameter = "Skill", intValue = skill,
                events = { Event("Damage", 0.5f), Event("FinishAttack", 1) } });
        Ads ads = adsObject.AddComponent<Ads>();
        ads.character = hero;
        ads.adUnitId = "ca-app-pub-0000000000000000/1111111111";

        GameObject mainObject = Make("Main");
        Main main = mainObject.AddComponent<Main>();
        mainObject.AddComponent<AudioSource>();
        main.soundIcons = SoundIcons(mainObject);
        Clickable("Shop", mainObject, main.GoShop);
        Clickable("Sound", mainObject, main.ChangeSound);
        Clickable("Rate", mainObject, () => main.OpenUrl("market://details?id=com.example.fight"));
        Clickable("MoreGames", mainObject, () => main.OpenUrl("market://search?q=pub:Example"));
        Clickable("Exit", mainObject, main.ExitGame);
    }

    static void Shop()
    {
        // Screen points: the canvas centre is at 640,360 of a 1280x720 screen.
        GameObject canvas = Make("Canvas", null, 640, 360);
        // Shop, ShopStats and ShopSkills share this object, which Host.Drag finds by the name
        // ShopManager.
        GameObject manager = Make("ShopManager");
        Shop shop = manager.AddComponent<Shop>();
        manager.AddComponent<ShopStats>();
        ShopSkills skills = manager.AddComponent<ShopSkills>();
        shop.sounder = manager.AddComponent<AudioSource>();
        shop.buySound = Sound("buy");
        shop.bonusSound = Sound("bonus");
        skills.skillDrop = Sound("drop");
        shop.goldText = Label("Gold", canvas);
        Clickable("Play", canvas, shop.GoLevel);

        string[] tabs = { "Upgrades", "Skills", "Rewards", "Gold" };
        // Slots 0 to 3 hold the tab windows, 4 the notification and 5 the free-gold window; of
        // these, only the Upgrades window starts active.
        shop.windows = new GameObject[6];
        shop.buttonAnims = new Animator[4];
        for (int w = 0; w < 4; w++)
        {
            int number = w;
            // Each tab button carries an Animator and calls OpenWindow with its own index, so
            // SkillsTab opens window 1.
            shop.buttonAnims[w] = Clickable(tabs[w] + "Tab", canvas, () => shop.OpenWindow(number)).gameObject.AddComponent<Animator>();
            shop.windows[w] = Make(tabs[w] + "Window", canvas);
            shop.windows[w].SetActive(w == 0);
        }
        GameObject notification = shop.windows[4] = Hidden(Make("Notification", canvas));
        GameObject freeGold = shop.windows[5] = Hidden(Make("FreeGoldWindow", canvas));

        string[] stats = { "Attack", "Health", "Crit", "Dodge", "Money" };
        shop.statPriceValues = new[] { 25, 25, 15, 15, 20 };
        shop.statButtons = new GameObject[5];
        shop.statPrices = new Text[5];
        shop.statSliders = new Slider[5];
        // Stat s gets a button, a price label and a level slider in the Upgrades window, named
        // from stats: s = 2 gives UpgradeCrit, CritPrice and CritLevel.
        for (int s = 0; s < 5; s++)
        {
            int stat = s;
            shop.statButtons[s] = Clickable("Upgrade" + stats[s], shop.windows[0], () => shop.UpgradeStat(stat)).gameObject;
            shop.statPrices[s] = Label(stats[s] + "Price", shop.windows[0]);
            shop.statSliders[s] = Make(stats[s] + "Level", shop.windows[0]).AddComponent<Slider>();
        }

        // Index 0 of notificationTexts is NoteTitle and index 3 is NoteCost.
        shop.notificationTexts = new[] { "NoteTitle", "NoteText", "NoteDetail", "NoteCost" }.Select(n => Label(n, notification)).ToArray();
        shop.notificationBuy = Clickable("Buy", notification, shop.ConfirmNotification).gameObject;
        Clickable("Close", notification, shop.CloseNotification);

        // Skill icons in rows of ten; the seven slots lie in the strip below y -150.
        GameObject list = Make("SkillList", shop.windows[1]);
        GameObject active = Make("ActiveSkills", shop.windows[1]);
        skills.activeSkills = active.transform;
        // Slot k+1 sits at x = -300 + 100k, y = -250 from the window: Slot3 is at -100,-250, which
        // is 540,110 in screen points.
        skills.skillImages = Enumerable.Range(0, 7).Select(k => Make("Slot" + (k + 1), active, -300 + 100 * k, -250).GetComponent<RectTransform>()).ToArray();
        skills.allDrags = new RectTransform[50];
        for (int skill = 1; skill <= 50; skill++)
        {
            // Icon n sits in column (n-1)%10 and row (n-1)/10: SkillIcon23 is in column 2, row 2,
            // so at -250,90.
            GameObject icon = Make("SkillIcon" + skill, list, -450 + 100 * ((skill - 1) % 10), 250 - 80 * ((skill - 1) / 10));
            // DragObject.Awake records this list and position as the icon's home.
            icon.AddComponent<DragObject>().skillNumber = skill;
            skills.allDrags[skill - 1] = icon.GetComponent<RectTransform>();
        }
        // One lock per skill on sale, covering that skill's icon: Lock0 covers SkillIcon2 and
        // Lock3 covers SkillIcon6; Host.Drag ignores a covered icon, and clicking the lock calls
        // UpgradeSkill with the lock's index.
        shop.locks = new GameObject[44];
        for (int i = 0; i < 44; i++)
        {
            int number = i;
            shop.locks[i] = Overlay("Lock" + i, skills.allDrags[skillsOnSale[i] - 1].gameObject);
            shop.locks[i].AddComponent<Button>().onClick.AddListener(() => shop.UpgradeSkill(number));
        }
        skills.specsText = Label("Specs", shop.windows[1]);
        skills.specsText.gameObject.SetActive(false);

        // Reward icons 0 and 1 pay once when clicked; 2..12 are the free-gold apps.
        shop.archiNames = Enumerable.Range(0, 13).Select(i => "App" + i).ToArray();
        // Eleven bundle ids for icons 2 to 12, so archiBundles[i - 2] belongs to icon i: icon 5
        // has com.example.app5.
        shop.archiBundles = Enumerable.Range(2, 11).Select(i => "com.example.app" + i).ToArray();
        shop.archiTexts = new Text[13];
        for (int i = 0; i < 13; i++)
        {
            int icon = i;
            // Icons 0 and 1 go to the Rewards window and the rest to the free-gold window, which
            // starts hidden.
            Button reward = Clickable("Reward" + i, i < 2 ? shop.windows[2] : freeGold, () => shop.ClickIcon(icon));
            // The label sits on the button's own object and starts as the icon's name, App0 to
            // App12.
            shop.archiTexts[i] = reward.gameObject.AddComponent<Text>();
            shop.archiTexts[i].text = shop.archiNames[i];
        }
        Clickable("FreeGold", shop.windows[3], shop.OpenFreeGold);
    }

    static void Victims()
    {
        GameObject o = Make("Victims");
        Victims victims = o.AddComponent<Victims>();
        o.AddComponent<AudioSource>();
        victims.textes = new[] { Label("Name", o), Label("Health", o), Label("Attack", o), Label("Speed", o) };
        // Thirteen entries, all hidden: Opponent0 to Opponent11, one per level, then Beaten at
        // index 12.
        victims.victims = Enumerable.Range(0, 12).Select(i => Hidden(Make("Opponent" + i, o))).Append(Hidden(Make("Beaten", o))).ToArray();
        victims.arrows = new[]
        {
            Clickable("Left", o, () => victims.SetMiddle(-1)), Clickable("Right", o, () => victims.SetMiddle(1)), Clickable("Play", o, victims.GoLevel),
        };
    }

    static void Level(int level)
    {
        GameObject o = Make("GameHud");
        HudManager hud = o.AddComponent<HudManager>();
        o.AddComponent<Damager>();
        o.AddComponent<AudioSource>();
        // The level number picks the enemy's row: Level3 gets 5500 health, attack range 78 to 108
        // and timer 3.
        hud.enemyStartingHealth = enemies[level].health;
        hud.enemyAttack = new Vector2(enemies[level].min, enemies[level].max);
        hud.enemyAttackTimer = enemies[level].timer;

        hud.heroDamageText = Label("HeroDamage", o);
        hud.heroDamageAnim = hud.heroDamageText.gameObject.AddComponent<Animator>();
        hud.enemyDamageText = Label("EnemyDamage", o);
        hud.enemyDamageAnim = hud.enemyDamageText.gameObject.AddComponent<Animator>();
        hud.skillButtons = new Button[7];
        hud.cooldowns = new GameObject[7];
        // Each skill button gets an Image and a hidden Cooldown overlay; switching the overlay on
        // starts its clip, which has no trigger, and covers the button; at speed 1 the clip
        // switches the overlay off after 1 s of game time, 50 frames, which uncovers the button
        // again.
        for (int k = 0; k < 7; k++)
        {
            int number = k;
            hud.skillButtons[k] = Clickable("Skill" + (k + 1), o, () => hud.ClickedButton(number));
            hud.skillButtons[k].gameObject.AddComponent<Image>();
            hud.cooldowns[k] = Hidden(Overlay("Cooldown" + (k + 1), hud.skillButtons[k].gameObject));
            hud.cooldowns[k].AddComponent<Animator>().clips.Add(new AnimationClip { name = "Cooldown", deactivateAtEnd = true });
        }
        hud.skillSprites = Blank("skill", 50);
        // sliders[0] is HeroBar and sliders[1] is EnemyBar; Host's screen lists an Image only
        // while its fill is below 1.
        hud.sliders = new[] { Make("HeroBar", o).AddComponent<Image>(), Make("EnemyBar", o).AddComponent<Image>() };
        hud.texts = new[] { Label("HeroHealth", o), Label("EnemyHealth", o), Label("Gold", o) };
        hud.soundIcons = SoundIcons(o);
        Clickable("Sound", o, hud.ChangeSound);
        Clickable("Pause", o, () => hud.PauseResume(true));
        Clickable("Restart", o, hud.RestartLevel);
        Clickable("Shop", o, hud.GoShop);

        GameObject enemy = Make("Enemy");
        enemy.AddComponent<Enemy>();
        Animator enemyAnimator = enemy.AddComponent<Animator>();
        // Triggers Attack1 to Attack4 start their clips, and each clip sends Damage to the Enemy
        // object halfway through.
        for (int a = 1; a <= 4; a++)
            enemyAnimator.clips.Add(new AnimationClip { name = "Attack" + a, trigger = "Attack" + a, events = { Event("Damage", 0.5f) } });
        // In anims, slot 0 is null here, slot 1 is the enemy's animator and slot 2 a Camera
        // object's animator.
        hud.anims = new[] { null, enemyAnimator, Make("Camera").AddComponent<Animator>() };
        hud.moneyPlusAnim = Make("MoneyPlus", o).AddComponent<Animator>();
        hud.heroHit = Sound("heroHit");
        hud.enemyHit = Sound("enemyHit");
        hud.getMoney = Sound("money");
        hud.getHealth = Sound("health");
        hud.getPower = Sound("power");
        hud.getCooldown = Sound("cooldown");
        hud.deadSounds = new[] { Sound("heroDead"), Sound("enemyDead") };

        SetBackground background = Make("Background").AddComponent<SetBackground>();
        background.sprites = Blank("background", 4);
        background.rndrs = new[] { Make("BackgroundFront").AddComponent<SpriteRenderer>(), Make("BackgroundBack").AddComponent<SpriteRenderer>() };
    }

    static void WinLoose()
    {
        GameObject o = Make("WinLoose");
        WinLoose result = o.AddComponent<WinLoose>();
        o.AddComponent<AudioSource>();
        // The texts are in the order Bonus, Total, Result, and Result starts as YOU WIN.
        result.texts = new[] { Label("Bonus", o), Label("Total", o), Label("Result", o, "YOU WIN") };
        // objects[0] is NextLevel, which calls GoLevel(1), objects[1] is Retry with GoLevel(0),
        // then come two decor objects; all start hidden.
        result.objects = new[]
        {
            Hidden(Clickable("NextLevel", o, () => result.GoLevel(1)).gameObject), Hidden(Clickable("Retry", o, () => result.GoLevel(0)).gameObject),
            Hidden(Make("Decor1", o)), Hidden(Make("Decor2", o)),
        };
        Clickable("Shop", o, result.GoShop);
        Clickable("MoreGames", o, () => result.MoreGames("market://search?q=pub:Example"));
    }
}
