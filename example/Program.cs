// The start. It does the part that Unity and the scene files do in the game: it places the four
// scenes, runs frames and plays from lines typed on standard input, printing a line of what the
// screen shows after each.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    static GameObject leftTap;

    static GameObject place(string name, float x = 0, float y = 0, float width = 0, float height = 0) {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        if (width > 0) {
            o.AddComponent<Renderer>().bounds = new Bounds(new Vector3(), new Vector3(width, height, 0));
        }
        return o;
    }

    // A prefab stays inactive, so it takes no part in frames, physics or Find.
    static GameObject prefab(string name, float size) {
        var o = place(name, 0, 0, size, size);
        o.SetActive(false);
        o.AddComponent<Collider2D>();
        return o;
    }

    // Ninja and Zombie have the same fields.
    static void character<T>(string name, GameObject leftTap, GameObject rightTap) where T : MonoBehaviour, new() {
        var o = place(name, 0, 2.5f, 0.8f, 0.8f);
        o.AddComponent<Collider2D>();
        dynamic character = o.AddComponent<T>();
        character.leftPadding = character.rightPadding = 0.9f;
        character.leftTap = leftTap;
        character.rightTap = rightTap;
    }

    static Sound sound(string name, float length, bool loop = false) {
        return new Sound { name = name, clip = new AudioClip { name = name, length = length }, volume = 1, pitch = 1, loop = loop };
    }

    // Sizes: the screen is 5.625 x 10 units. An obstacle (1 x 1) on a character's wall hits it
    // (0.8 x 0.8, 0.9 in from either wall), the other wall is safe, and coins lie on its spots.
    public static void placeScenes() {
        Screen.width = 1080;
        Screen.height = 1920;
        Engine.scenes["Flash"] = () => {
            place("FlashManager").AddComponent<FlashManager>().timeLeft = 2;
            place("Fading").AddComponent<Fading>();
        };
        Engine.scenes["Menu"] = () => {
            place("AudioManager").AddComponent<AudioManager>().sounds = new[] {
                sound("theme", 30, true), sound("coin", 0.5f), sound("jumpninja", 0.3f),
                sound("jumpzombie", 0.3f), sound("footstep", 1), sound("collision", 1) };
            place("AdManager").AddComponent<AdManager>();
            place("Fading").AddComponent<Fading>();
        };
        Engine.scenes["Game"] = () => {
            var shake = place("Shake");
            shake.transform.position = new Vector3(0, 0, -10);
            shake.AddComponent<Camera>().orthographicSize = 5;
            var cameraShake = shake.AddComponent<CameraShake>();
            // The shake ends after 0.4 s, before GameOver loads at 0.8 s.
            cameraShake.decreaseFactor = 2;
            var support = place("Support");
            support.AddComponent<Boundries>();
            support.AddComponent<LgMove>();
            cameraShake.sp = place("SpeedController").AddComponent<SpeedController>();
            cameraShake.sp.speed = 2;
            var score = place("ScoreManager");
            score.AddComponent<Text>();
            score.AddComponent<ScoreManager>();
            var clouds = place("Clouds");
            clouds.AddComponent<CloudController>();
            for (int i = 0; i < 4; i++) {
                place("cloud_" + i, 0, i < 2 ? 3.5f : 1, 1.5f, 0.8f).transform.parent = clouds.transform;
            }
            var obstacle = prefab("obstacle", 1);
            var coin = prefab("coin", 0.5f);
            coin.GetComponent<Collider2D>().isTrigger = true;
            coin.AddComponent<Animator>();
            coin.AddComponent<CollectorCon>();
            var left = place("LeftObstacle", -1.4f, -6).AddComponent<LeftObstacle>();
            left.prefab = obstacle;
            left.collectorPrefab = coin;
            left.collectorPadding = 0.9f;
            var right = place("RightObstacle", 1.4f, -6).AddComponent<RightObstacle>();
            right.prefab = obstacle;
            right.collectorPrefab = coin;
            right.collectorPadding = 0.9f;
            leftTap = place("LeftTap");
            var rightTap = place("RightTap");
            character<NinjaController>("Ninja", leftTap, rightTap);
            character<Zombie>("Zombie", leftTap, rightTap);
            place("Fading").AddComponent<Fading>();
        };
        Engine.scenes["GameOver"] = () => {
            place("GameOverManager").AddComponent<GameOverManager>();
            place("Fading").AddComponent<Fading>();
        };
    }

    static string scene() => SceneManager.GetActiveScene().name;

    // A touch begins at screen x for one frame.
    public static void tap(float x) {
        Engine.frame(touches: new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, 0) } });
    }

    // A button that loads a scene; the load comes at the end of the frame.
    public static void load(string scene) {
        SceneManager.LoadScene(scene);
        Engine.frame();
    }

    // The heights of a spawner's obstacles and coins, oldest first.
    static string side(string spawner) {
        string obstacles = "", coins = "";
        foreach (Transform child in GameObject.Find(spawner).transform) {
            string y = " " + child.position.y.ToString("0.0");
            if (child.GetComponent<CollectorCon>() == null) {
                obstacles += y;
            }
            else {
                coins += y;
            }
        }
        return "obstacles y[" + obstacles.Trim() + "] coins y[" + coins.Trim() + "]";
    }

    static string show() {
        string fade = " fade=" + GUI.color.a.ToString("0.00");
        if (scene() != "Game") {
            return scene() + fade;
        }
        var at = Camera.main.transform.position;
        return "Game ninja=" + GameObject.Find("Ninja").transform.position.x.ToString("0.00")
            + " zombie=" + GameObject.Find("Zombie").transform.position.x.ToString("0.00")
            + " hints=" + (leftTap.activeSelf ? "shown" : "hidden")
            + " score=" + GameObject.Find("ScoreManager").GetComponent<Text>().text
            + " left " + side("LeftObstacle") + " right " + side("RightObstacle")
            + " camera=(" + at.x.ToString("0.00") + ", " + at.y.ToString("0.00") + ", " + at.z.ToString("0.00") + ")" + fade;
    }

    static void Main() {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        placeScenes();
        Engine.start("Flash");
        string line;
        while ((line = Console.ReadLine()) != null) {
            var words = line.Trim().Split(' ');
            switch (words[0]) {
                case "a":
                    Engine.frame(new[] { KeyCode.A });
                    break;
                case "d":
                    Engine.frame(new[] { KeyCode.D });
                    break;
                case "tap":
                    tap(float.Parse(words[1]));
                    break;
                case "wait":
                    for (int i = int.Parse(words[1]); i > 0; i--) {
                        Engine.frame();
                    }
                    break;
                // The buttons act only in the scenes that hold them.
                case "play" when scene() == "Menu" || scene() == "GameOver":
                    load("Game");
                    break;
                case "menu" when scene() == "GameOver":
                    load("Menu");
                    break;
                case "mute" when scene() == "Menu":
                    AudioManager.instance.mute();
                    break;
                case "unmute" when scene() == "Menu":
                    AudioManager.instance.unMute();
                    break;
            }
            Console.WriteLine(show());
        }
    }
}
