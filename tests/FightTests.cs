/*
 * Each fight test opens a fight from the menu with Play's helpers, fixes the next random rolls,
 * then clicks skills or lets time pass, and checks the returned screen texts and the saves. Fight
 * writes the hero's stat array and the opponent option before opening the fight. Each Rolls call
 * replaces the random source, so it has to come right before the action whose rolls it scripts.
 * Lose sets an enemy attack far above the hero's 200 health, takes one hit and waits for the
 * result screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : Play
{
    /// <summary>An enemy hit that no hero survives, then the wait for the result scene.</summary>
    static string Lose()
    {
        HudManager hud = Find<HudManager>("GameHud");
        hud.enemyAttack = new Vector2(500, 500);
        hud.TakeDamage();
        return Do("wait 2.6");
    }

    [Fact]
    public void AHeroSkillHitsTheEnemyAndItsCooldownCoversTheButton()
    {
        Fight(0);
        Rolls(20, 99, 99);
        string screen = Do("click Skill1", "wait 0.5");
        Assert.Contains("HeroDamage: 30", screen);
        // 320 is 350 minus the 30 dealt, and the enemy bar shows 320/350 rounded to three places,
        // 0.914.
        Assert.Contains("EnemyHealth: 320/350", screen);
        Assert.Contains("EnemyBar: 0.914", screen);
        Assert.Contains("Skill1: disabled", screen);

        Rolls(28, 99, 99);
        // The Skill3 hit takes the enemy from 320 to 236, 84 more damage.
        Assert.Contains("EnemyHealth: 236/350", Do("wait 0.5", "click Skill3", "wait 0.5"));
        // Skill1 was clicked about 7.6 seconds before this screen (0.5 + 0.5 + 0.5 + 6.1), and it
        // is expected to be usable again.
        Assert.DoesNotContain("Skill1: disabled", Do("wait 6.1"));
    }

    [Fact]
    public void CritsDoubleDamageGoldHealsAndCooldownResetFollowTheirRules()
    {
        Fight(0, 1, 1, 1, 1, 3, 1, 30, 18, 29, 0, 0, 0);
        HudManager hud = Find<HudManager>("GameHud");
        // With the enemy attack fixed at 43, this hit leaves the hero below full health, so the
        // later heal has something to restore.
        hud.enemyAttack = new Vector2(43, 43);
        Rolls(99, 50);
        hud.TakeDamage();
        Rolls(20, 0, 4);
        string screen = Do("click Skill1", "wait 1");
        Assert.Contains("HeroDamage: 45", screen);
        Assert.Contains("Gold: 1$", screen);
        Assert.Equal(1, ES2.Load<int>("mikeGold"));

        // Skill3 is expected to heal the hero back to the full 200.
        Assert.Contains("HeroHealth: 200/200", Do("click Skill3", "wait 1"));
        screen = Do("click Skill2", "wait 1", "click Skill4", "wait 1");
        // Skill4 is expected to clear Skill1's cooldown while going on cooldown itself.
        Assert.DoesNotContain("Skill1: disabled", screen);
        Assert.Contains("Skill4: disabled", screen);

        Rolls(20, 0);
        // 90 is twice the earlier 45, the doubled damage named in the test.
        Assert.Contains("HeroDamage: 90", Do("click Skill1", "wait 1"));
    }

    [Fact]
    public void EnemyAttacksHitTheHeroOnItsTimer()
    {
        Fight(1);
        Rolls(1, 99, 50);
        // No hit lands in the first 2.9 seconds; the next 0.2 seconds bring the enemy's first
        // attack.
        Assert.Contains("HeroHealth: 200/200", Do("wait 2.9"));
        string screen = Do("wait 0.2");
        Assert.Contains("EnemyDamage: 43", screen);
        // 157 is 200 minus the 43 hit, and the bar shows 157/200 = 0.785.
        Assert.Contains("HeroHealth: 157/200", screen);
        Assert.Contains("HeroBar: 0.785", screen);
    }

    [Fact]
    public void EnemyHitsCanBeDodgedCriticalOrHalved()
    {
        Fight(1, 1, 1, 1, 3, 1, 31, 0, 0, 0, 0, 0, 0);
        HudManager hud = Find<HudManager>("GameHud");
        // With 4 as the first roll, the hit is dodged and health stays at 200.
        Rolls(4);
        hud.TakeDamage();
        Assert.Equal("MISS", Find<Text>("EnemyDamage").text);
        Assert.Equal("200/200", Find<Text>("HeroHealth").text);

        // Rolls of 99 then 91 give the critical case, taking 64 health, from 200 to 136.
        Rolls(99, 91);
        hud.TakeDamage();
        Assert.Equal("136/200", Find<Text>("HeroHealth").text);

        // After Skill1, the rolls that cost 43 in the timer test take only 21, the halved hit of
        // the test name.
        Do("click Skill1", "wait 1");
        Rolls(99, 50);
        hud.TakeDamage();
        Assert.Equal("115/200", Find<Text>("HeroHealth").text);
    }

    [Fact]
    public void WinningUnlocksTheNextOpponentAndTheResultFollows()
    {
        Fight(0, 9, 1, 1, 1, 1, 1, 5, 9, 13, 20, 39, 0);
        // Opponent 0 has 350 health, and a roll of 39 lets Skill3 empty it in one hit.
        Rolls(39);
        Assert.Contains("EnemyHealth: 0/350", Do("click Skill3", "wait 0.5"));
        // The next opponent is unlocked as soon as health reaches zero, before any scene change.
        Assert.Equal(1, ES2.LoadArray<int>("mikeOption")[0]);
        // Counted from the killing click, the result screen is not up after 2.8 seconds but is up
        // by 3.1.
        Assert.Contains("scene: Level0", Do("wait 2.3"));

        string screen = Do("wait 0.3");
        Assert.Contains("Result: YOU WIN", screen);
        Assert.Contains("Bonus: MONEY BONUS 3$", screen);
        Assert.Contains("Total: TOTAL MONEY 3$", screen);
        Assert.Contains("scene: Level1", Do("click NextLevel"));
        Assert.Equal(new[] { 1, 1, 1 }, ES2.LoadArray<int>("mikeOption"));
    }

    [Fact]
    public void AFightEndsOnceAndOnlyTheLastUnlockedOpponentAdvancesProgress()
    {
        ES2.Save<int>(new[] { 9, 1, 1, 1, 1, 1, 5, 9, 13, 20, 39, 0 }, "mikeStat");
        // Opponent 3 is unlocked but opponent 0 is chosen, so winning this fight has to leave
        // progress at 3.
        ES2.Save<int>(new[] { 3, 0, 1 }, "mikeOption");
        Do("click Shop", "click Play", "click Play");
        Rolls(39);
        // The Skill1 click comes after the enemy is already at 0 and must not end the fight a
        // second time.
        Do("click Skill3", "wait 1", "click Skill1", "wait 1");
        Assert.Equal("0/350", Find<Text>("EnemyHealth").text);
        Assert.Equal(3, ES2.LoadArray<int>("mikeOption")[0]);

        Assert.Contains("scene: WinLoose", Do("wait 2"));
        // No second result scene comes after leaving for the shop, and the gold bonus of 3 is paid
        // only once.
        Assert.DoesNotContain("scene: WinLoose", Do("click Shop", "wait 3"));
        Assert.Equal(3, ES2.Load<int>("mikeGold"));
    }

    [Fact]
    public void PauseFreezesTheFightAndRestartOrShopLeaveItUnpaused()
    {
        Fight(1);
        // The first hit would land at about 3 seconds, so five paused seconds with full health
        // show that time is frozen; escape resumes the fight.
        Assert.Contains("HeroHealth: 200/200", Do("click Pause", "wait 5"));
        Assert.DoesNotContain("HeroHealth: 200/200", Do("key escape", "wait 4.1"));

        Assert.Contains("scene: Level1", Do("click Pause", "click Restart"));
        // Restart and Shop from the pause menu both put the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("scene: 1Shop", Do("click Pause", "click Shop"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheResultOfALossPaysItsBonusAndLeadsBackToTheFightOrShop()
    {
        Fight(4);
        string screen = Lose();
        Assert.Contains("Result: YOU LOOSE", screen);
        Assert.Contains("Bonus: MONEY BONUS 5$", screen);
        // A loss offers no NextLevel button.
        Assert.Null(GameObject.Find("NextLevel"));
        Assert.Contains("url: market://search?q=pub:Example", Do("click MoreGames"));

        Assert.Contains("scene: Level4", Do("click Retry"));
        Lose();
        Assert.Contains("scene: 1Shop", Do("click Shop"));
        Do("click Play", "click Play");
        // Three losses at 5 each make the total of 15.
        Assert.Contains("Total: TOTAL MONEY 15$", Lose());
        Assert.Contains("scene: 1Shop", Do("key escape"));
    }
}
