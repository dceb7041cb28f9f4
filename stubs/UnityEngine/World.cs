// Stand-in for the Unity engine (not Unity's code): its world of objects and components, with the
// members that src/, example/ and tests/ call and no others.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null && b.destroyed) || (b is null && a.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Marks the object destroyed and removes it at once. Unity waits until the end of the
        /// frame. Passing a component fails the cast here, whereas Unity destroys just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) {
            var gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            GameObject.all.Remove(gameObject);
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

        // A copy with its own copies of the components; Awake runs on it at once. The copy is
        // active, since the example keeps its prefabs inactive.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            var copy = new GameObject(original.name + "(Clone)");
            foreach (var component in original.components.Skip(1)) {
                var clone = component.copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            Engine.wake(copy);
            return copy;
        }
    }

    public class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        // A new object joins the loaded scene.
        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        internal virtual Component copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component {
        /// <summary>
        /// Holds the world position. Unlike in Unity, moving a parent leaves its children where
        /// they are.
        /// </summary>
        public Vector3 position;
        public Quaternion localRotation;
        public Transform parent;

        public Vector3 localPosition {
            get => parent == null ? position : position - parent.position;
            set => position = parent == null ? value : parent.position + value;
        }

        IEnumerable<Transform> children() => GameObject.all.Select(o => o.transform).Where(t => t.parent == this);
        public Transform Find(string name) => children().FirstOrDefault(t => t.gameObject.name == name);
        public IEnumerator GetEnumerator() => children().ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component {
        internal bool started;

        public void Invoke(string methodName, float time) {
            Engine.invokes.Add((this, methodName, Time.frameCount + (int)Math.Round(time / Time.deltaTime)));
        }

        // Runs to the first yield at once, then a step a frame.
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) {
                Engine.coroutines.Add((this, routine));
            }
        }
    }
}
