using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the example joins it: its scenes, frames, keys and taps, from the splash on.
static class Play {
    static StringWriter output;

    // A fresh world, with AdManager's static counts at 0 as in a new process.
    public static void start() {
        foreach (var count in new[] { "bannerCount", "interstitialCount" }) {
            typeof(AdManager).GetField(count, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        }
        output = new StringWriter();
        Console.SetOut(output);
        Program.placeScenes();
        Engine.start("Flash");
    }

    public static void toMenu() {
        start();
        frames(121);
    }

    public static void toGame() {
        toMenu();
        Program.load("Game");
    }

    public static void frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.frame();
        }
    }

    public static void key(KeyCode key) => Engine.frame(new[] { key });

    public static string scene => SceneManager.GetActiveScene().name;
    public static T find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static float x(string name) => GameObject.Find(name).transform.position.x;

    // What the stand-ins printed since the last call.
    public static string said() {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    // Frames until the stand-ins print what is looked for.
    public static string until(string text) {
        for (int i = 0; i < 3000 && !output.ToString().Contains(text); i++) {
            Engine.frame();
        }
        string printed = said();
        Assert.Contains(text, printed);
        return printed;
    }

    // The spawner's obstacles (false) or coins (true), oldest first.
    public static List<Transform> children(string spawner, bool coins) {
        var found = new List<Transform>();
        foreach (Transform child in GameObject.Find(spawner).transform) {
            if ((child.GetComponent<CollectorCon>() != null) == coins) {
                found.Add(child);
            }
        }
        return found;
    }

    // Hidden characters take no part in physics, so nothing crashes.
    public static void hide(params string[] characters) {
        foreach (var name in characters) {
            GameObject.Find(name).SetActive(false);
        }
    }
}
