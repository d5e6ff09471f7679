// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original) => Instantiate(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, position, (Quaternion?)rotation);

        static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = source.CloneTree(null, map);
            foreach (var component in map.Values.OfType<Component>()) component.Remap(map);
            clone.name = source.name + "(Clone)";
            if (position.HasValue) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
            // The clone's scripts get Awake only at the next Engine.Step here, while Unity calls
            // Awake on an active clone inside Instantiate, so code right after this call sees them
            // not yet awoken.
            clone.JoinScene();
            return map[original];
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (Dead(obj)) return;
            Engine.destroys.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            // Marks the topmost ancestor, so keeping a child keeps its whole root tree; Unity
            // applies DontDestroyOnLoad only to root objects and warns for others.
            go.transform.root.gameObject.keep = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var array = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return array;
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public override string ToString() => name;
        internal Object MemberwiseCloneOf() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, inScene;
        public Transform transform { get; private set; }
        public string tag = "Untagged";

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) Attach((Component)Activator.CreateInstance(type));
            JoinScene();
        }

        GameObject() { }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only flips the flag: OnEnable and OnDisable are never sent, and a first activation gets
        /// its Awake at the next Step, not at once as in Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// The new component, like those made by new GameObject, gets Awake only at the next Step,
        /// whereas Unity runs Awake inside AddComponent when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>The active object at a slash path from a root, for the host.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', 2);
            // The first path part must name a root object, so Find with a single name never
            // reaches a child; Unity's Find without a slash matches an active object of that name
            // at any depth.
            var root = Engine.objects.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
            var found = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
            return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in GetComponents<MonoBehaviour>())
                received |= behaviour.Invoke(methodName, value);
            if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal void JoinScene()
        {
            if (inScene || destroyed) return;
            inScene = true;
            Engine.objects.Add(this);
            foreach (Transform child in transform.children) child.gameObject.JoinScene();
        }

        internal void LeaveScene()
        {
            inScene = false;
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.LeaveScene();
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject { name = name, tag = tag, active = active };
            map[this] = clone;
            foreach (var c in components)
            {
                var copy = c.Copy();
                map[c] = copy;
                clone.Attach(copy);
                if (copy is Transform t) clone.transform = t;
            }
            clone.transform.parentTransform = parent;
            clone.transform.children = transform.children.Select(child => child.gameObject.CloneTree(clone.transform, map).transform).ToList();
            return clone;
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
            LeaveScene();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.Reset();
            return copy;
        }

        /// <summary>Clears a copy's own state: lists and lifecycle flags it must not share.</summary>
        internal virtual void Reset() { }

        /// <summary>Points a clone's fields that lead inside the original hierarchy at their clones.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(field.FieldType) && field.GetValue(this) is Object o && map.TryGetValue(o, out var clone))
                        field.SetValue(this, clone);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal override void Reset() { awoken = started = false; }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a message method, public or private, with or without its one parameter.
        /// An exception in it is reported on stderr with the script's name, and play goes on.</summary>
        internal bool Invoke(string message, object argument = null)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == message && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                methods[key] = method;
            }
            if (method == null) return false;
            var parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null
                : new[] { argument is IConvertible && parameters[0].ParameterType != argument.GetType() && parameters[0].ParameterType.IsPrimitive
                    ? Convert.ChangeType(argument, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) : argument };
            try { method.Invoke(this, args); }
            catch (TargetInvocationException e) { Engine.Report(GetType().Name + "." + message, e.InnerException); }
            return true;
        }
    }
}
