/*
 * These menu tests check the saves written on first launch and how the sound switch and its saved
 * option carry between menu and fight. They also cover the menu's links and exit, the random level
 * backgrounds and how often interstitials show.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstLaunchSeedsTheSavesAndLaterLaunchesLoadThem()
    {
        // Play's constructor has already run a first launch on an empty save folder, so these are
        // the seeded defaults.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 5, 9, 13, 20, 39, 0 }, ES2.LoadArray<int>("mikeStat"));
        Assert.Equal(new[] { 0, 0, 1 }, ES2.LoadArray<int>("mikeOption"));
        Assert.Equal(44, ES2.LoadArray<int>("mikeSkill").Length);
        Assert.Equal(15, ES2.LoadArray<int>("mikeArchi").Length);
        ES2.Save(77, "mikeGold");
        ES2.Save<int>(new[] { 0, 0, 0 }, "mikeOption");

        // Starting again on the edited saves loads them instead of seeding: the gold stays 77, and
        // a third option value of 0 turns the sound off.
        Assert.Contains("SoundOff: sound off", Host.Start());
        Assert.Equal(77, ES2.Load<int>("mikeGold"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void SoundIsSwitchedAndSavedInTheMenuAndInAFight()
    {
        string screen = Do("click Sound");
        Assert.Contains("SoundOff: sound off", screen);
        Assert.DoesNotContain("SoundOn", screen);
        Assert.Equal(0, ES2.LoadArray<int>("mikeOption")[2]);

        // The sound state chosen in the menu carries into the fight.
        Assert.Contains("SoundOff", Fight(0));
        Assert.Contains("SoundOn: sound on", Do("click Sound"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, ES2.LoadArray<int>("mikeOption")[2]);
    }

    [Fact]
    public void MenuOpensTheShopAnAddressAndExits()
    {
        Assert.Contains("url: market://details?id=com.example.fight", Do("click Rate"));
        Assert.Contains("scene: 1Shop", Do("click Shop"));
        Do("key escape", "click Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EachLevelShowsOneOfItsFirstThreeBackgroundsOnBothRenderers()
    {
        Fight(3);
        // A fixed seed makes the 30 restarts repeatable, and each restart must put one sprite on
        // all renderers.
        UnityEngine.Random.source = new System.Random(7);
        var shown = Enumerable.Range(0, 30).Select(_ =>
        {
            Do("click Restart");
            return Object.FindObjectsOfType<SpriteRenderer>().Select(r => r.sprite.name).Distinct().Single();
        }).Distinct().OrderBy(name => name);
        Assert.Equal(new[] { "background0", "background1", "background2" }, shown);
    }

    [Fact]
    public void EveryThirdPlayShowsAnInterstitial()
    {
        ES2.Save<int>(new[] { 1, 0, 1 }, "mikeOption");
        string[] screens = Enumerable.Range(0, 6).Select(_ => Do("click Shop", "key escape")).ToArray();
        // Rounds 2 and 5, the third and sixth, are the only ones that show an ad.
        Assert.Equal(new[] { 2, 5 }, Enumerable.Range(0, 6).Where(i => screens[i].Contains("ad: interstitial shown")));
    }
}
