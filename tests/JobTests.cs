/*
 * Each test rebuilds the static world through Play, moves it to the splash, menu or game, then
 * drives frames, keys and taps and checks positions, scene names and the lines the stubs print.
 * Expected values treat a frame as 1/60 s and use the example's layout: a 1080 x 1920 screen and a
 * camera of orthographic size 5.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each thing the game does, through the example's scenes.
public class JobTests {
    [Fact]
    public void splashOpensTheMenuAfterTimeLeft() {
        Play.start();
        // After 120 frames the splash still shows, and the Menu load happens in the 121st frame.
        // Play.toMenu relies on that count.
        Play.frames(120);
        Assert.Equal("Flash", Play.scene);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(60, Application.targetFrameRate);
        Play.frames(1);
        Assert.Equal("Menu", Play.scene);
    }

    [Fact]
    public void soundsPlayFromTheMenuOnThroughLoadsAndMute() {
        Play.toMenu();
        Play.frames(1);
        // The theme starts in the frame after the Menu load, not in the loading frame itself.
        Assert.EndsWith("scene: Menu\naudio: play theme\n", Play.said());
        var audio = AudioManager.instance;
        // Every sound gets an AudioSource of its own, and that source holds the sound's clip.
        Assert.Equal(audio.sounds.Length, audio.sounds.Select(s => s.source).Distinct().Count());
        Assert.All(audio.sounds, s => Assert.Same(s.clip, s.source.clip));
        Assert.True(audio.sounds.Single(s => s.name == "theme").source.loop);
        Program.load("Game");
        // Loading Game keeps the same AudioManager instance, so mute state and sources carry
        // across scenes.
        Assert.Same(audio, Object.FindObjectOfType<AudioManager>());
        // Clears the output so that only the two coin lines are compared below.
        Play.said();
        audio.mute();
        audio.Play("coin");
        audio.unMute();
        audio.Play("coin");
        Assert.Equal("audio: play coin (muted)\naudio: play coin\n", Play.said());
    }

    [Fact]
    public void oneAdManagerSurvivesLoadsAndShowsItsPreloadedInterstitial() {
        Play.toMenu();
        Program.load("Game");
        Program.load("Menu");
        var ads = Assert.Single(Object.FindObjectsOfType<AdManager>());
        Play.said();
        // Three calls print one line, because the stub interstitial shows once per load and no
        // load happens in between.
        ads.showInterstitial();
        ads.showInterstitial();
        ads.showInterstitial();
        Assert.Equal("ads: interstitial shown\n", Play.said());
    }

    [Fact]
    public void screenEdgesFollowTheCamera() {
        Play.toGame();
        var bound = Play.find<Boundries>("Support");
        // Half the height is the orthographic size 5, and half the width is 5 * 1080 / 1920 =
        // 2.8125. With size 6 these become 6 and 3.375.
        Assert.Equal(new[] { -2.8125f, 2.8125f, 5f, -5f }, new[] { bound.leftBound, bound.rightBound, bound.upBound, bound.downBound });
        Camera.main.orthographicSize = 6;
        Play.frames(1);
        Assert.Equal(2, QualitySettings.vSyncCount);
        Assert.Equal(new[] { -3.375f, 3.375f, 6f, -6f }, new[] { bound.leftBound, bound.rightBound, bound.upBound, bound.downBound });
    }

    [Fact]
    public void cloudPairsMoveOppositeWaysAndWrapUnseen() {
        Play.toGame();
        Play.hide("Ninja", "Zombie");
        var clouds = GameObject.Find("Clouds").transform;
        Transform cloud0 = clouds.Find("cloud_0"), cloud2 = clouds.Find("cloud_2");
        float start0 = cloud0.position.x, start2 = cloud2.position.x;
        Play.frames(1);
        // cloud_0 moves right at 1 unit per second and cloud_2 moves left at 0.5, each scaled by
        // the 1/60 s frame.
        Assert.Equal(start0 + 1f / 60, cloud0.position.x, 4);
        Assert.Equal(start2 - 0.5f / 60, cloud2.position.x, 4);
        Assert.Equal(cloud0.position, clouds.Find("cloud_1").position);
        Assert.Equal(cloud2.position, clouds.Find("cloud_3").position);
        float last = start0;
        // Steps until x stops growing, that is, until the cloud wraps. last then holds its final x
        // before the jump.
        while (cloud0.position.x > last) {
            last = cloud0.position.x;
            Play.frames(1);
        }
        // From one width past the right edge to one width before the left.
        Assert.Equal(2.8125f + 1.5f, last, 4);
        Assert.Equal(-2.8125f - 1.5f + 1f / 60, cloud0.position.x, 4);
    }

    [Fact]
    public void keysAndTapsMoveEachCharacterToItsOtherWall() {
        Play.toGame();
        Assert.Contains("audio: play footstep", Play.said());
        var hint = Play.find<NinjaController>("Ninja").leftTap;
        Assert.True(hint.activeSelf);
        // Ninja's edge wall is -2.8125 + 0.9 = -1.9125. A key moves it to -0.9, which is 0.9 in
        // from the screen's middle.
        Assert.Equal(-1.9125f, Play.x("Ninja"), 4);
        Play.key(KeyCode.A);
        Assert.Equal(-0.9f, Play.x("Ninja"), 4);
        Assert.Equal("audio: play jumpninja\n", Play.said());
        Assert.False(hint.activeSelf);
        // Only the first jump hides the hints.
        hint.SetActive(true);
        // 200 px is in the left half of the 1080 px screen, so the tap moves Ninja back. 900 px,
        // in the right half, moves Zombie.
        Program.tap(200);
        Assert.Equal(-1.9125f, Play.x("Ninja"), 4);
        Assert.True(hint.activeSelf);
        Assert.Equal(0.9f, Play.x("Zombie"), 4);
        Play.key(KeyCode.D);
        Assert.Equal(1.9125f, Play.x("Zombie"), 4);
        Program.tap(900);
        Assert.Equal(0.9f, Play.x("Zombie"), 4);
        Assert.Equal(-1.9125f, Play.x("Ninja"), 4);
        Assert.Equal("audio: play jumpninja\naudio: play jumpzombie\naudio: play jumpzombie\n", Play.said());
    }

    [Theory]
    [InlineData("LeftObstacle")]
    [InlineData("RightObstacle")]
    public void obstaclesRiseApartWithCoinsBetweenAndLeavePastTheTop(string side) {
        Play.toGame();
        Play.hide("Ninja", "Zombie");
        var spawned = new List<Transform>();
        var coins = new HashSet<Transform>();
        float oldest = 0;
        for (int frame = 0; frame < 1000; frame++) {
            Play.frames(1);
            var obstacles = Play.children(side, false);
            // While the oldest obstacle stays, it must have risen exactly 2 / 60 since the last
            // frame, or since its spawn at y = -6.
            if (spawned.Count == 0 || obstacles[0] == spawned[0]) {
                Assert.Equal(spawned.Count == 0 ? -6 : oldest, obstacles[0].position.y - 2f / 60, 4);
            }
            else {
                // The oldest obstacle goes in the frame after it reaches 5.5, which is half its
                // 1-unit height above the top edge at 5.
                Assert.InRange(oldest, 5.5f - 2f / 60, 5.5f);
                spawned.RemoveAt(0);
            }
            oldest = obstacles[0].position.y;
            foreach (var fresh in obstacles.Where(o => !spawned.Contains(o))) {
                if (spawned.Count > 0) {
                    // Each new obstacle appears 3 to 4 units below the newest one, plus at most
                    // one frame's rise.
                    Assert.InRange(spawned.Last().position.y - fresh.position.y, 3f, 4f + 2f / 60);
                }
                spawned.Add(fresh);
            }
            foreach (var coin in Play.children(side, true).Where(coins.Add)) {
                Assert.True(obstacles.Count >= 3);
                // A new coin sits midway between the two newest obstacles and appears only once
                // there are at least three of them.
                Assert.Equal((obstacles[^1].position.y + obstacles[^2].position.y) / 2, coin.position.y, 4);
            }
        }
        Assert.NotEmpty(coins);
    }

    [Fact]
    public void aTouchedCoinScoresOnceWithTheCoinSound() {
        Play.toGame();
        var ninja = GameObject.Find("Ninja");
        // Both characters are hidden while a coin is awaited, so no crash or pickup happens early.
        // Ninja alone comes back for the touches.
        Play.hide("Ninja", "Zombie");
        Transform coin = null;
        while (coin == null) {
            Play.frames(1);
            coin = Play.children("LeftObstacle", true).Concat(Play.children("RightObstacle", true)).FirstOrDefault();
        }
        ninja.SetActive(true);
        Play.said();
        // Each pass puts the coin on Ninja for one frame, then moves it 3 units away. The score
        // still reads 1 after two passes.
        for (int touch = 0; touch < 2; touch++) {
            coin.position = ninja.transform.position;
            Play.frames(1);
            coin.position += new Vector3(0, 3, 0);
            Play.frames(1);
        }
        Assert.Equal("1", Play.find<UnityEngine.UI.Text>("ScoreManager").text);
        Assert.Single(Play.said().Split('\n'), "audio: play coin");
    }

    [Fact]
    public void aCrashStopsTheGameShakesTheCameraAndOpensGameOver() {
        Play.toGame();
        Play.hide("Zombie");
        var camera = Camera.main.transform;
        Play.until("audio: play collision");
        float ninjaX = Play.x("Ninja");
        var obstacle = Play.children("LeftObstacle", false)[0];
        float obstacleY = obstacle.position.y;
        // After the crash the key no longer moves Ninja. The camera is already off its rest point
        // of (0, 0, -10).
        Play.key(KeyCode.A);
        Assert.Equal(ninjaX, Play.x("Ninja"));
        Assert.NotEqual(new Vector3(0, 0, -10), camera.localPosition);
        // The crash frame, the key frame and 46 more make 48 frames. The obstacles have stopped
        // and the shake is over.
        Play.frames(46);
        Assert.Equal(obstacleY, obstacle.position.y);
        Assert.Equal(new Vector3(0, 0, -10), camera.localPosition);
        Assert.Equal("Game", Play.scene);
        // The 48th frame, 0.8 s after the crash, loads GameOver.
        Play.frames(1);
        Assert.Equal("GameOver", Play.scene);
        Assert.DoesNotContain("jump", Play.said());
    }

    [Fact]
    public void gameOverHidesTheBannerAndShowsTheInterstitialInItsTurn() {
        Play.toMenu();
        for (int game = 1; game <= 3; game++) {
            Program.load("Game");
            string started = Play.said();
            string over = Play.until("scene: GameOver");
            // With the counts reset by Play.start, only the third game shows the banner at its
            // start. Only that game hides the banner and shows the interstitial at GameOver.
            Assert.Equal(game == 3, started.Contains("ads: banner shown"));
            Assert.Equal(game == 3, over.Contains("ads: banner hidden"));
            Assert.Equal(game == 3, over.Contains("ads: interstitial shown"));
        }
    }

    [Fact]
    public void theOverlayFadesAfterEachLoadAndBeginFadeFadesItOut() {
        Play.toMenu();
        Play.frames(1);
        // One frame after the Menu load, the overlay alpha has dropped from 1 by 0.8 per second,
        // which is 0.8 / 60 per frame.
        Assert.Equal(1 - 0.8f / 60, GUI.color.a, 4);
        var fading = Play.find<Fading>("Fading");
        fading.alphaLimit = 0.5f;
        Play.frames(100);
        Assert.InRange(GUI.color.a, 0.5f - 0.8f / 60, 0.5f);
        // BeginFade returns 0.8, the same per-second rate seen above. Turning it toward 1 brings
        // the overlay back to fully opaque.
        Assert.Equal(0.8f, fading.BeginFade(1));
        Play.frames(100);
        Assert.Equal(1f, GUI.color.a);
    }
}
