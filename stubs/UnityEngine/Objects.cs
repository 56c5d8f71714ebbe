// Stand-in for the Unity engine: Object, GameObject, Component, MonoBehaviour, Transform and RectTransform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : (object)a == (object)b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destruction here happens at once, sends no OnDisable or OnDestroy, and takes only a
        /// GameObject, so a component fails the cast. Unity destroys at the end of the frame, sends
        /// those messages and also accepts components.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).Remove();

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Awake runs at once; OnEnable too when the object is active. A RectTransform
        /// replaces the new object's Transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t && transform != null)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            if (component is MonoBehaviour b)
            {
                Engine.Send(b, "Awake");
                if (activeInHierarchy && !b.destroyed) Engine.Send(b, "OnEnable");
            }
            return component;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Switched(value);
        }

        void Switched(bool on)
        {
            // Deactivating sends MonoBehaviours nothing here, whereas Unity calls OnDisable on
            // them.
            foreach (Component c in components.ToArray())
            {
                if (c is Animator a) a.Switched(on);
                else if (on && c is MonoBehaviour b) Engine.Send(b, "OnEnable");
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Switched(on);
        }

        internal void SendMessage(string method)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, method);
        }

        internal void Remove()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName) =>
            Engine.StartRoutine(this, methodName, (IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));

        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, null, routine);

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void Invoke(string methodName, float time) => Engine.timers.Add(new Engine.Timer(this, methodName, time, -1));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add(new Engine.Timer(this, methodName, time, repeatRate));

        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, ignoring the parent's
            // rotation and scale, which Unity applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the world position, as Unity's default does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void SetAsLastSibling()
        {
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // anchoredPosition is localPosition here; Unity measures it from the anchor reference
            // point, so the two agree only when that point is the parent's pivot.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
