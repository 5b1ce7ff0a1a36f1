// Stand-in for the Unity engine's core (UnityEngine): objects and components, the messages the
// engine sends by name, frames, coroutines, Instantiate and Destroy. No rendering or layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            // Only a GameObject can be copied, and a component fails this cast; Unity instead
            // clones the component's whole object.
            var copy = Copy((GameObject)original, copies);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in copies.Where(p => p.Key is Component))
                for (var type = pair.Value.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(pair.Value) is Object target && copies.ContainsKey(target))
                            field.SetValue(pair.Value, copies[target]);
            Engine.Load(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { active = original.active };
            copies[original] = copy;
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.startCalled = false;
                if (clone is Transform transform)
                {
                    transform.children = new List<Transform>();
                    transform.parent = null;
                }
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform)
                Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>
        /// Takes effect at once and sends no OnDisable or OnDestroy, unlike Unity, which destroys
        /// after the current update loop and sends both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                foreach (var part in Engine.Tree(gameObject))
                {
                    Engine.objects.Remove(part);
                    part.destroyed = true;
                    part.components.ForEach(c => c.destroyed = true);
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool loaded;

        public GameObject(string name)
        {
            this.name = name;
            // Every object starts with a RectTransform, unlike Unity, where a new GameObject gets
            // a plain Transform.
            AddComponent<RectTransform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no Awake, OnEnable or OnDisable is sent, unlike Unity's
            // SetActive.
            active = value;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // A component whose only constructor takes parameters is still made, with defaults.
            var constructor = type.GetConstructors()[0];
            var component = (Component)constructor.Invoke(new object[constructor.GetParameters().Length]);
            component.gameObject = this;
            components.Add(component);
            if (loaded && activeInHierarchy)
                Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SendMessage(string methodName, params object[] args)
        {
            // A component without the method is passed over silently, unlike Unity's default
            // SendMessage, which logs an error when nothing receives it.
            foreach (var component in components.ToList())
                Engine.Call(component, methodName, args);
        }

        public void BroadcastMessage(string methodName, params object[] args)
        {
            if (!activeInHierarchy)
                return;
            SendMessage(methodName, args);
            foreach (var child in transform.children.ToList())
                child.gameObject.BroadcastMessage(methodName, args);
        }
    }

    public class Component : Object
    {
        internal bool startCalled;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;
        /// <summary>
        /// rotation and eulerAngles are separate fields here, while in Unity both read and write
        /// one rotation.
        /// </summary>
        public Quaternion rotation;

        public Transform parent { get; internal set; }

        // The one rotation held is about z: right is the x axis turned by it.
        public Vector3 right
        {
            get
            {
                double angle = eulerAngles.z * Math.PI / 180;
                return new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
            }
            set { eulerAngles = new Vector3(0, 0, (float)(Math.Atan2(value.y, value.x) * 180 / Math.PI)); }
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        /// <summary>
        /// worldPositionStays is ignored and position is a plain field, so a child does not follow
        /// its parent as in Unity.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (this.parent != null)
                this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null)
                parent.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        Vector2 size;

        public Vector2 anchoredPosition;
        public Vector2 anchorMin;
        public Vector2 anchorMax;

        public Vector2 sizeDelta
        {
            get { return size; }
            set
            {
                size = value;
                gameObject.SendMessage("OnRectTransformDimensionsChange");
            }
        }

        /// <summary>
        /// rect is sizeDelta alone, unlike Unity, where it also depends on the anchors and the
        /// parent's size.
        /// </summary>
        public Rect rect { get { return new Rect { width = size.x, height = size.y }; } }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the engine, not an engine API: the scene's objects, its frames, and
    /// clearing it.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double at;
        }

        public static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static double time;
        static int frame;

        /// <summary>Puts an object and all below it in the scene, and wakes their components.</summary>
        public static void Load(GameObject root)
        {
            var tree = Tree(root);
            foreach (var obj in tree)
            {
                obj.loaded = true;
                objects.Add(obj);
            }
            // Components under inactive objects are woken too, unlike Unity, which sends Awake and
            // OnEnable only to active ones.
            foreach (var component in tree.SelectMany(g => g.components).ToList())
                Awake(component);
        }

        /// <summary>Runs a frame: time moves on, pending Starts, Updates, coroutines, tweens.</summary>
        public static void Frame(float seconds)
        {
            time += seconds;
            frame++;
            List<Component> pending;
            while ((pending = Components().Where(c => !c.startCalled).ToList()).Count > 0)
                foreach (var component in pending)
                {
                    component.startCalled = true;
                    Call(component, "Start");
                }
            foreach (var component in Components())
                if (component)
                    Call(component, "Update");
            foreach (var routine in routines.ToList())
                if (frame >= routine.frame && time >= routine.at)
                    Resume(routine);
            LeanTween.Step(seconds);
        }

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            LeanTween.tweens.Clear();
            UnityEngine.Networking.NetworkDiscovery.lan.Clear();
        }

        internal static List<Component> Components()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            var tree = new List<GameObject> { root };
            foreach (Transform child in root.transform)
                tree.AddRange(Tree(child.gameObject));
            return tree;
        }

        internal static void Awake(Component component)
        {
            Call(component, "Awake");
            Call(component, "OnEnable");
        }

        internal static void Resume(Routine routine)
        {
            if (routine.owner && routine.body.MoveNext())
            {
                // A yielded nested enumerator waits only one frame here, unlike Unity, which waits
                // until it ends.
                var wait = routine.body.Current as WaitForSeconds;
                routine.frame = frame + 1;
                routine.at = wait == null ? 0 : time + wait.seconds - 1e-6;
                if (!routines.Contains(routine))
                    routines.Add(routine);
            }
            else
                routines.Remove(routine);
        }

        /// <summary>Calls a component's method of that name taking that many arguments, if any.</summary>
        internal static void Call(Component component, string name, params object[] args)
        {
            var method = component.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
                return;
            var parameters = method.GetParameters();
            method.Invoke(component, args.Select((a, i) => a is IConvertible ? Convert.ChangeType(a, parameters[i].ParameterType) : a).ToArray());
        }
    }
}
