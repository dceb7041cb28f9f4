// Stand-in for the Unity engine (not Unity's code): the components, values and statics that
// src/, example/ and tests/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    // An orthographic camera; its aspect is the screen's.
    public class Camera : Component {
        public float orthographicSize;
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// Returns the first Camera on any active object, whatever its tag. Unity returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ViewportToWorldPoint(Vector3 position) {
            var centre = transform.position;
            return new Vector3(centre.x + (2 * position.x - 1) * orthographicSize * aspect, centre.y + (2 * position.y - 1) * orthographicSize, centre.z + position.z);
        }
    }

    // Its bounds are centred on the object; the size is what was set.
    public class Renderer : Component {
        Vector3 size;
        public Bounds bounds { get => new Bounds(transform.position, size); set => size = value.size; }
    }

    // The box of its object's Renderer.
    public class Collider2D : Component {
        public bool isTrigger;
        /// <summary>
        /// Takes its box from the object's Renderer. In Unity a collider has its own shape.
        /// </summary>
        public Bounds bounds => GetComponent<Renderer>().bounds;
    }

    public class Collision2D { }

    public class Animator : Component {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
        public void SetInteger(string name, int value) => integers[name] = value;

        internal override Component copy() {
            var animator = (Animator)base.copy();
            animator.integers = new Dictionary<string, int>(integers);
            return animator;
        }
    }

    public class AudioClip : Object {
        public float length;
    }

    // Prints what it plays; it plays until the clip's length has passed unless it loops.
    public class AudioSource : Component {
        public AudioClip clip;
        public float volume;
        public float pitch;
        public bool loop;
        public bool mute;
        bool playing;
        int startFrame;

        public bool isPlaying => playing && (loop || (Time.frameCount - startFrame) * Time.deltaTime < clip.length);

        public void Play() {
            playing = true;
            startFrame = Time.frameCount;
            Console.WriteLine("audio: play " + clip.name + (mute ? " (muted)" : ""));
        }

        public void Pause() => playing = false;
    }

    public class Texture2D : Object { }

    // Nothing is drawn here; color and depth keep what the last draw used.
    public static class GUI {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;
        public static void DrawTexture(Rect position, Texture2D image) { }
    }

    public class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) { }
    }

    public static class Random {
        /// <summary>
        /// Starts from seed 0, so every run draws the same numbers. Unity seeds its generator
        /// differently on each run unless InitState is called.
        /// </summary>
        static System.Random draw = new System.Random(0);
        public static void InitState(int seed) => draw = new System.Random(seed);
        // The max is excluded.
        public static int Range(int min, int max) => draw.Next(min, max);

        public static Vector3 insideUnitSphere {
            get {
                Vector3 point;
                do {
                    point = new Vector3((float)draw.NextDouble() * 2 - 1, (float)draw.NextDouble() * 2 - 1, (float)draw.NextDouble() * 2 - 1);
                } while (point.sqrMagnitude > 1);
                return point;
            }
        }
    }

    public static class Mathf {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
            var towards = target - current;
            float distance = (float)Math.Sqrt(towards.sqrMagnitude);
            return distance <= maxDistanceDelta ? target : current + towards * (maxDistanceDelta / distance);
        }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}

namespace UnityEngine.Audio {
    // AudioManager imports this namespace but uses nothing from it.
    public class AudioMixer { }
}
