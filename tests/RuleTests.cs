/*
 * Two xUnit tests drive the game through the Play helpers, each starting from the menu. A lone
 * Play.said() call first discards earlier output, so each later assertion sees only the text
 * printed since then.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests {
    [Fact]
    public void adsComeOnTheThirdCallThenEverySecondUntilRemoved() {
        Play.toMenu();
        var ads = Play.find<AdManager>("AdManager");
        Play.said();
        ads.hideBanner();
        Assert.Equal("", Play.said());
        var printed = new List<string>();
        // In the expected list, calls 1, 2 and 4 print nothing while calls 3 and 5 print both ads.
        for (int call = 1; call <= 5; call++) {
            ads.showInterstitial();
            ads.showBanner();
            printed.Add(Play.said());
        }
        string both = "ads: interstitial shown\nads: banner shown\n";
        // The second banner replaces the first.
        Assert.Equal(new[] { "", "", both, "", "ads: interstitial shown\nads: banner destroyed\nads: banner shown\n" }, printed);
        ads.hideBanner();
        Assert.Equal("ads: banner hidden\n", Play.said());
        // After removeAds stores 2 under "remove", four more rounds print nothing.
        ads.removeAds();
        Assert.Equal(2, PlayerPrefs.GetInt("remove", 0));
        for (int call = 1; call <= 4; call++) {
            ads.showInterstitial();
            ads.showBanner();
        }
        Assert.Equal("", Play.said());
    }

    [Fact]
    public void audioIgnoresUnknownNamesRestartsOnlyCoinAndJumpsAndStaysSingle() {
        Play.toMenu();
        Play.frames(1);
        var audio = AudioManager.instance;
        Play.said();
        // "nothing" prints no line, and the second footstep is skipped, but coin and both jumps
        // print every time.
        foreach (var name in new[] { "nothing", "footstep", "footstep", "coin", "coin", "jumpninja", "jumpninja", "jumpzombie", "jumpzombie" }) {
            audio.Play(name);
        }
        Assert.Equal("audio: play footstep\naudio: play coin\naudio: play coin\naudio: play jumpninja\naudio: play jumpninja\naudio: play jumpzombie\naudio: play jumpzombie\n", Play.said());
        // Once footstep is paused, playing it prints again.
        audio.Pause("footstep");
        audio.Play("footstep");
        Assert.Equal("audio: play footstep\n", Play.said());
        // Going to Game and back to Menu must keep one AudioManager, the same instance, and must
        // not print "theme".
        Program.load("Game");
        Program.load("Menu");
        Play.frames(1);
        Assert.Same(audio, Assert.Single(Object.FindObjectsOfType<AudioManager>()));
        Assert.DoesNotContain("theme", Play.said());
    }
}
