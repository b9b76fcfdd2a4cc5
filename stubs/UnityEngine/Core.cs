// Stand-in for the Unity engine's object model and player loop (not the engine): objects, components,
// the frame loop that the host drives, invokes, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object o)
        {
            // Destruction is immediate in this stub, while Unity marks the object and removes it
            // at the end of the frame.
            o.destroyed = true;
            if (o is GameObject g)
            {
                g.components.ForEach(c => c.destroyed = true);
                g.transform.children.ToList().ForEach(t => Destroy(t.gameObject));
            }
            if (o is Component c2) c2.gameObject.components.Remove(c2);
        }

        /// <summary>
        /// Takes only a GameObject in this stub; Unity also accepts a component and keeps its
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only GameObjects can be copied in this stub, while Unity's Instantiate copies any
            // Object; the copy's scripts wake on the next Frame, not during the call as in Unity.
            GameObject copy = Clone(original as GameObject, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Debug.Log("instantiate " + copy.name + " at " + position);
            return copy as T;
        }

        static GameObject Clone(GameObject o, Transform parent)
        {
            GameObject g = new GameObject(o.name, o.transform.GetType()) { tag = o.tag };
            g.SetActive(o.activeSelf);
            g.transform.parent = parent;
            g.transform.localPosition = o.transform.localPosition;
            g.transform.rotation = o.transform.rotation;
            foreach (Component c in o.components.Where(c => !(c is Transform)))
            {
                // A shallow copy: fields that point at the original's objects or components still
                // point there, whereas Unity redirects such references to the copies.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = g;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                g.components.Add(k);
            }
            o.transform.children.ForEach(t => Clone(t.gameObject, g.transform));
            return g;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public Transform transform;

        /// <summary>A component type that is a Transform replaces the plain one, as a RectTransform does.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Type t = types.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)AddComponent(t);
            foreach (Type other in types.Where(x => x != t)) AddComponent(other);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>Over this object and its children; inactive ones are skipped.</summary>
        public T[] GetComponentsInChildren<T>() =>
            activeInHierarchy ? components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray() : new T[0];

        /// <summary>Calls the method on each MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Even an inactive object receives the message in this stub; Unity sends none to
            // inactive objects.
            if (!components.OfType<MonoBehaviour>().ToList().Select(b => b.Call(methodName, value)).ToList().Contains(true))
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => gameObject.name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            c.Step();
            return c;
        }

        /// <summary>Runs a message such as Start or OnTriggerEnter when this script has it; an exception is logged, as Unity does.</summary>
        internal bool Call(string method, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg is IConvertible && !ps[0].ParameterType.IsInstanceOfType(arg) ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;

        internal void Step()
        {
            // Only WaitForSeconds delays; any other yielded value, a nested coroutine included,
            // resumes on the next frame, whereas Unity waits for a yielded coroutine to finish.
            if (!owner || !owner.gameObject.activeInHierarchy || !routine.MoveNext()) Engine.routines.Remove(this);
            else resumeAt = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            // Adds offsets only, so parent rotation and scale are ignored, unlike Unity.
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double toDegrees = 180 / Math.PI;
            rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees), (float)(Math.Atan2(d.x, d.z) * toDegrees), 0);
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    /// <summary>
    /// The player loop, driven by the host: each frame wakes and starts new scripts, updates the rest,
    /// runs due invokes and coroutines, then loads a requested scene.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        const float Late = 0.001f;

        static List<MonoBehaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame()
        {
            foreach (MonoBehaviour b in Live()) if (b && !b.awoken) { b.awoken = true; b.Call("Awake"); }
            foreach (MonoBehaviour b in Live()) if (b && b.enabled && !b.started) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in Live()) if (b && b.enabled && b.gameObject.activeInHierarchy) b.Call("Update");
            Time.time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.at <= Time.time + Late).ToList())
            {
                if (invokes.Remove(i) && i.owner) i.owner.Call(i.method);
            }
            foreach (Coroutine c in routines.Where(c => c.resumeAt <= Time.time + Late).ToList()) c.Step();
            Input.previous = new HashSet<KeyCode>(Input.held);
            objects.RemoveAll(g => !g);
            if (SceneManager.pending != null) Load(SceneManager.pending);
        }

        /// <summary>Draws the screen once: OnGUI on every running script.</summary>
        public static void Gui() => Live().Where(b => b.enabled && b.started).ToList().ForEach(b => b.Call("OnGUI"));

        /// <summary>Destroys every object not kept on load, then builds the named scene.</summary>
        public static void Load(string scene)
        {
            SceneManager.pending = null;
            objects.Where(g => g && !g.transform.parent && !g.kept).ToList().ForEach(Object.Destroy);
            objects.RemoveAll(g => !g);
            EventSystem.current.SetSelectedGameObject(null);
            Debug.Log("scene " + scene);
            SceneManager.sceneBuilder(scene);
        }

        /// <summary>A new run: no objects, time, keys or ad state left from before.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            SceneManager.pending = null;
            Time.time = 0;
            Time.timeScale = 1;
            Application.isPlaying = true;
            Input.held.Clear();
            Input.previous.Clear();
            EventSystem.current.SetSelectedGameObject(null);
            Advertisements.Advertisement.isInitialized = false;
            ChartboostSDK.Chartboost.cached.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending;

        /// <summary>Set by the host: builds a scene's objects from its name.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
