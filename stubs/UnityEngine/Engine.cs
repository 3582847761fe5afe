// Stand-in for the Unity engine (UnityEngine): its objects, components and frame loop, with just the
// members the game's scripts call and what a host needs to play the engine's part. No rendering,
// physics engine or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>Copies the object with its children, components and their field values; references
        /// inside the copied hierarchy point at the copies, as in Unity.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = Engine.Clone(source, copies);
            foreach (object o in copies.Values)
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(o);
                        if (value is Object && copies.TryGetValue(value, out object mapped))
                            f.SetValue(o, mapped);
                        else if (value is Object[] array && array.Any(e => e != null && copies.ContainsKey(e)))
                        {
                            Object[] remapped = (Object[])array.Clone();
                            for (int i = 0; i < remapped.Length; i++)
                                if (remapped[i] != null && copies.TryGetValue(remapped[i], out mapped)) remapped[i] = (Object)mapped;
                            f.SetValue(o, remapped);
                        }
                    }
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enter(copy);
            return (T)copies[original];
        }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.destroying.Add((GameObject)obj); }

        public static Object FindObjectOfType(Type type) { return Engine.Found(type).FirstOrDefault(); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        /// <summary>The active objects of that type, in an array whose element type is that type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = Engine.Found(type);
            Object[] array = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(array);
            return array;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour && !Engine.loading && activeInHierarchy && Engine.objects.Contains(this))
                Engine.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was && !Engine.loading && Engine.objects.Contains(this))
                Engine.Activated(this, !was);
        }

        /// <summary>Sets the object and all of its children active or inactive.</summary>
        public void SetActiveRecursively(bool value)
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(value);
            SetActive(value);
        }

        /// <summary>Calls the method of that name, public or not, on every MonoBehaviour of the object;
        /// logs an error when none has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    /// <summary>World position and rotation; the parent only decides whether the object is active.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Turns angle degrees around the axis in local space; a zero axis turns nothing.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            if (axis != Vector3.zero) rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield at once, then on in game time.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Repeat(methodName, time, repeatRate));
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName, null);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's side of the stand-in: the scene list, scene loading and the frame loop.</summary>
    public static class Engine
    {
        /// <summary>Game seconds of one frame at time scale 1.</summary>
        public const float step = 1 / 32f;
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        public static bool quit;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static bool loading;
        internal static int? pending;
        static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Replaces the scene with the one built at that index of the scene list.</summary>
        public static void Load(int index)
        {
            pending = null;
            objects.Clear();
            routines.Clear();
            destroying.Clear();
            GUI.labels.Clear();
            Application.loadedLevel = index;
            Console.WriteLine("scene " + index + " " + scenes[index].name);
            loading = true;
            scenes[index].build();
            for (int i = 0; i < objects.Count; i++)
                if (objects[i].activeInHierarchy)
                    foreach (MonoBehaviour behaviour in objects[i].components.OfType<MonoBehaviour>().ToList()) Wake(behaviour);
            loading = false;
        }

        /// <summary>Takes an object and its children out of the scene, so that it serves as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) objects.Remove(g);
            return go;
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void Press(KeyCode key) { Input.keys.Add(key); }

        /// <summary>Touches the screen at that point for the next frame.</summary>
        public static void Touch(Vector2 position) { Input.touches.Add(new Touch { phase = TouchPhase.Began, position = position }); }

        /// <summary>Runs one frame: mouse events, Start, Update, coroutines, OnGUI, then destroys and
        /// loads what the frame asked for.</summary>
        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            RaycastHit hit;
            if (Input.touchCount > 0 && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit))
                foreach (MonoBehaviour behaviour in hit.transform.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, "OnMouseDown", null);
            List<MonoBehaviour> behaviours = Found(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update", null);
            foreach (var routine in routines.ToList())
                if (routines.Contains(routine) && Time.time >= routine.resumeAt)
                {
                    routines.Remove(routine);
                    Step(routine.owner, routine.routine);
                }
            GUI.labels.Clear();
            foreach (MonoBehaviour behaviour in Found(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList()) Call(behaviour, "OnGUI", null);
            foreach (GameObject go in destroying)
            {
                foreach (GameObject g in Tree(go))
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    routines.RemoveAll(r => r.owner.gameObject == g);
                }
                go.transform.parent = null;
            }
            destroying.Clear();
            Input.keys.Clear();
            Input.touches.Clear();
            if (pending != null) Load(pending.Value);
        }

        /// <summary>The object and its children; with activeOnly, only those active under it.</summary>
        internal static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly = false)
        {
            return new[] { go }.Concat(go.transform.children.Where(c => !activeOnly || c.gameObject.activeSelf).ToList().SelectMany(c => Tree(c.gameObject, activeOnly)));
        }

        internal static List<Object> Found(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in objects.Where(g => g.activeInHierarchy))
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            return found;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
            Call(behaviour, "OnEnable", null);
        }

        /// <summary>OnEnable for what became active; coroutines stop on what became inactive.</summary>
        internal static void Activated(GameObject go, bool active)
        {
            foreach (GameObject g in Tree(go, true).ToList())
                if (active)
                    foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList()) Wake(behaviour);
                else
                    routines.RemoveAll(r => r.owner.gameObject == g);
        }

        internal static GameObject Clone(GameObject source, Dictionary<object, object> copies)
        {
            GameObject copy = (GameObject)source.Copy();
            copies[source] = copy;
            copy.components = new List<Component>();
            foreach (Component component in source.components)
            {
                Component c = (Component)component.Copy();
                c.gameObject = copy;
                if (c is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copies[component] = c;
                copy.components.Add(c);
            }
            copy.transform.children = new List<Transform>();
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>Puts a new hierarchy into the scene and wakes what is active in it.</summary>
        internal static void Enter(GameObject root)
        {
            objects.AddRange(Tree(root));
            if (root.activeInHierarchy) Activated(root, true);
        }

        /// <summary>Runs the routine to its next yield and keeps it until the time it waits for.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>Calls a method by name as Unity does, logging what it throws; false when the
        /// behaviour has no such method.</summary>
        internal static bool Call(MonoBehaviour behaviour, string name, object value)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                method.Invoke(behaviour, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}
