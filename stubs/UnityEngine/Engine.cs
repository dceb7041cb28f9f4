// Stand-in for the Unity engine (not Unity's code): the host's side, the part that Unity and the
// scene files play in the game. The example and the tests give a builder for each scene, start a
// fresh world at the first scene and run frames with given keys or touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string scene, pending;
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static List<(MonoBehaviour owner, string method, int frame)> invokes = new List<(MonoBehaviour, string, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Every object goes, kept ones too, so the static singletons form again.
        public static void start(string firstScene) {
            GameObject.all.ToList().ForEach(Object.Destroy);
            PlayerPrefs.ints.Clear();
            coroutines.Clear();
            invokes.Clear();
            Time.frameCount = 0;
            Random.InitState(0);
            load(firstScene);
        }

        public static void frame(KeyCode[] keys = null, Touch[] touches = null) {
            Input.keys = keys ?? new KeyCode[0];
            Input.touches = touches ?? new Touch[0];
            Time.frameCount++;
            // A coroutine started in this frame takes its next step in the next.
            var routines = coroutines.ToList();
            foreach (var behaviour in live().SelectMany(behaviours).Where(b => !b.started)) {
                behaviour.started = true;
                send(behaviour, "Start");
            }
            live().ForEach(o => send(o, "Update"));
            foreach (var c in routines) {
                if (c.owner.destroyed || !c.routine.MoveNext()) {
                    coroutines.Remove(c);
                }
            }
            foreach (var i in invokes.Where(i => i.frame <= Time.frameCount).ToList()) {
                invokes.Remove(i);
                send(i.owner, i.method);
            }
            physics();
            live().ForEach(o => send(o, "OnGUI"));
            if (pending != null) {
                load(pending);
            }
        }

        static List<GameObject> live() => GameObject.all.Where(o => o.activeSelf).ToList();
        static List<MonoBehaviour> behaviours(GameObject o) => o.components.OfType<MonoBehaviour>().ToList();

        // Messages by name, private methods too; an object destroyed or hidden meanwhile gets none.
        static void send(MonoBehaviour behaviour, string message, object argument = null) {
            if (behaviour.destroyed || !behaviour.gameObject.activeSelf) {
                return;
            }
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
        }

        static void send(GameObject o, string message, object argument = null) => behaviours(o).ForEach(b => send(b, message, argument));

        internal static void wake(GameObject o) {
            foreach (var behaviour in behaviours(o)) {
                send(behaviour, "Awake");
                send(behaviour, "OnEnable");
            }
        }

        // Objects not kept by DontDestroyOnLoad go; the builder places the scene, whose objects
        // wake once all are placed.
        static void load(string name) {
            pending = null;
            GameObject.all.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
            scene = name;
            Console.WriteLine("scene: " + name);
            int first = GameObject.all.Count;
            scenes[name]();
            GameObject.all.Skip(first).ToList().ForEach(wake);
            live().ForEach(o => send(o, "OnLevelWasLoaded"));
        }

        // Boxes that begin to overlap: a trigger on either side makes it a trigger for both.
        static void physics() {
            var boxes = live().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count; j++) {
                    Bounds a = boxes[i].bounds, b = boxes[j].bounds;
                    if (Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y) {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            // Only enter messages are sent for newly overlapping pairs, unlike Unity, which also
            // sends stay and exit messages.
            foreach (var (a, b) in now.Except(touching)) {
                if (a.isTrigger || b.isTrigger) {
                    send(a.gameObject, "OnTriggerEnter2D", b);
                    send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else {
                    // An empty Collision2D, without the contact details that Unity fills in.
                    send(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                    send(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                }
            }
            touching = now;
        }
    }

    public static class Application {
        /// <summary>
        /// Only stored in this stub; Unity uses it to cap the frame rate, while here frames run
        /// only when frame is called.
        /// </summary>
        public static int targetFrameRate;
        public static void LoadLevel(string name) => Engine.pending = name;
    }

    public static class QualitySettings {
        public static int vSyncCount;
    }

    public static class Time {
        /// <summary>
        /// Always 1/60 s in this stub; Unity gives the real time the last frame took.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static int frameCount { get; internal set; }
    }

    public static class Screen {
        /// <summary>
        /// Plain fields that callers set here, unlike Unity, where they are read-only and report
        /// the real display size.
        /// </summary>
        public static int width, height;
    }

    public enum KeyCode { A, D }
    public enum TouchPhase { Began }

    public struct Touch {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input {
        internal static KeyCode[] keys = new KeyCode[0];
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Kept only in memory and cleared by start, unlike Unity, which saves these values between
        /// runs.
        /// </summary>
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    public static class SceneManager {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
