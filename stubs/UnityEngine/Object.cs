// Plain stand-in for the Unity engine (UnityEngine): objects, components, transforms and behaviours,
// with the life cycle and messages that the game's scripts rely on. The frames that drive them are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public override string ToString() => name;

        /// <summary>
        /// Destruction, with its OnDisable and OnDestroy calls, happens at once here; Unity delays
        /// it until after the current Update loop, so the object would still be there for the rest
        /// of that frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.DestroyObject();
            }
            else if (o is Component c && o && !(c is Transform))
            {
                c.Retire();
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// rotation is ignored in this stub; Unity applies it to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            if (!Host.loading)
            {
                Host.Enable(copy.Behaviours());
            }
            return copy;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? ((Component)o).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() => Host.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
            foreach (var t in types)
            {
                AddComponent(t);
            }
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A name containing '/' is matched as a plain name here, while Unity treats it as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType))
                {
                    AddComponent(r.type);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            // Awake is never sent here; Unity calls Awake, before OnEnable, when a component is
            // added to an active object.
            if (c is MonoBehaviour b && b.isActiveAndEnabled && !Host.loading)
            {
                b.Message("OnEnable");
            }
            return c;
        }

        public void SetActive(bool value)
        {
            var before = Behaviours().Where(b => b.isActiveAndEnabled).ToList();
            activeSelf = value;
            Host.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
            if (Host.loading)
            {
                return;
            }
            foreach (var b in Behaviours())
            {
                if (b.isActiveAndEnabled != before.Contains(b))
                {
                    b.Message(b.isActiveAndEnabled ? "OnEnable" : "OnDisable");
                }
            }
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        /// <summary>
        /// A method that no behaviour has is silently skipped; Unity's default RequireReceiver
        /// option logs an error instead.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            var args = value == null ? new object[0] : new[] { value };
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Message(methodName, args);
            }
        }

        // The behaviours of this object and of everything under it.
        internal IEnumerable<MonoBehaviour> Behaviours() =>
            components.OfType<MonoBehaviour>().Concat(transform.children.SelectMany(c => c.gameObject.Behaviours())).ToList();

        internal void DestroyObject()
        {
            if (!this)
            {
                return;
            }
            foreach (var child in transform.children.ToList())
            {
                child.gameObject.DestroyObject();
            }
            foreach (var c in components.ToList())
            {
                c.Retire();
            }
            transform.parent?.children.Remove(transform);
            Host.objects.Remove(this);
            destroyed = true;
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour b)
                {
                    b.started = false;
                }
                copy.components.Add(k);
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Retire() => destroyed = true;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Kept exactly as set: Unity's eulerAngles is the world rotation, taking in the parent's,
        /// and reads back wrapped into 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // Only the parent's offset is added; Unity's position also takes in the parent's
            // rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool was = isActiveAndEnabled;
                isEnabled = value;
                if (this is MonoBehaviour b && was != isActiveAndEnabled && !Host.loading)
                {
                    b.Message(value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal long frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            Host.Resume(c);
            return c;
        }

        public static void print(object message) => Debug.Log(message);

        // Calls the method of that name, public or private, if this behaviour has one; one that
        // returns IEnumerator runs as a coroutine.
        internal void Message(string methodName, params object[] args)
        {
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    if (m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                    {
                        StartCoroutine(routine);
                    }
                    return;
                }
            }
        }

        internal override void Retire()
        {
            if (isActiveAndEnabled)
            {
                Message("OnDisable");
            }
            Message("OnDestroy");
            base.Retire();
        }
    }
}
