// Stands in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour, with
// the members this project's scripts call. Host runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o && this == o; }

        public override int GetHashCode() { return base.GetHashCode(); }

        // Takes effect at the end of the frame, so code later in the same frame still sees it.
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Host.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // Unlike Unity, this stub copies no children, keeps no inactive state (the copy is
            // always active) and makes each component a shallow copy, so lists and other reference
            // fields stay shared with the original. Unity's Instantiate clones the whole
            // hierarchy, serialized fields included.
            foreach (Component c in original.components.Skip(1))
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
                if (k is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                    Host.Wake(m);
                }
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        // The first active object of that name; inactive and destroyed ones are skipped.
        public static GameObject Find(string name)
        {
            // Only names are compared, so a path with slashes, which Unity's Find also accepts,
            // matches only an object that has that literal name.
            return Host.Live().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null)
                    AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                t.Take(transform);
                components[0] = t;
            }
            else
                components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy)
                Host.Wake(m);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        // The host's button press: calls the method of that name on the object's scripts.
        public void SendMessage(string methodName)
        {
            // A method no script has is skipped silently here, while Unity's SendMessage logs an
            // error by default when nothing receives it.
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
                Host.Send(m, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Host.Resume(c);
            return c;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Host.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int afterFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
