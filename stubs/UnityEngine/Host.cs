// Stands in for the Unity engine's player loop. Host is the host's part for tests and the example:
// it runs the frames on the stand-in's own clock, presses, drags and releases the mouse on an
// object, tells the last scene name requested and clears everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double next;
            internal float rate;
        }

        internal const double frameTime = 1.0 / 64;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int frame, pendingLevel = -1;
        internal static double now;
        internal static string pendingScene;
        static GameObject held;

        // The last scene name requested by SceneManager.LoadSceneAsync.
        public static string Scene { get; internal set; }

        // Runs the frames for that many seconds of the stand-in's clock.
        public static void Run(float seconds)
        {
            double end = now + seconds - 1e-6;
            while (now < end)
                Frame();
        }

        public static void Press(GameObject target, Vector2 point)
        {
            Input.mousePosition = point;
            held = target;
            SendMouse("OnMouseDown");
        }

        // Moves the held mouse there and runs one frame, in which OnMouseDrag is sent.
        public static void DragTo(Vector2 point)
        {
            Input.mousePosition = point;
            Frame();
        }

        public static void Release()
        {
            SendMouse("OnMouseUp");
            held = null;
        }

        // Destroys every object and resets the clock, the saved values and the scene at that build index.
        public static void Clear(int level = 0)
        {
            foreach (GameObject o in objects.ToList())
                Kill(o);
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            frame = 0;
            now = 0;
            held = null;
            Scene = null;
            pendingScene = null;
            pendingLevel = -1;
            Application.loadedLevel = level;
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed); }

        static void Frame()
        {
            frame++;
            now = frame * frameTime;
            List<MonoBehaviour> scripts = Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in scripts)
                Wake(m);
            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
                if (m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            foreach (MonoBehaviour m in scripts)
                if (m.started && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
                    Send(m, "Update");
            SendMouse("OnMouseDrag");
            foreach (Invocation i in invokes.ToList())
                if (i.owner == null)
                    invokes.Remove(i);
                else if (now >= i.next - 1e-4 && invokes.Contains(i))
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            foreach (Coroutine c in coroutines.ToList())
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else if (frame > c.afterFrame && now >= c.resumeAt - 1e-4)
                {
                    coroutines.Remove(c);
                    Resume(c);
                }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object o in pendingDestroy.ToList())
            {
                if (o is GameObject g)
                    Kill(g);
                else if (o is Component c && !c.destroyed)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            pendingDestroy.Clear();
            if (pendingLevel < 0 && pendingScene == null)
                return;
            // A load keeps only the objects kept by DontDestroyOnLoad; the host builds the rest.
            foreach (GameObject o in Live().ToList())
                if (!Kept(o))
                    Kill(o);
            if (pendingLevel >= 0)
                Application.loadedLevel = pendingLevel;
            pendingLevel = -1;
            pendingScene = null;
        }

        static bool Kept(GameObject o)
        {
            return o.kept || o.transform.parent != null && Kept(o.transform.parent.gameObject);
        }

        static void Kill(GameObject o)
        {
            if (o.destroyed)
                return;
            foreach (Transform child in o.transform.children.ToList())
                Kill(child.gameObject);
            o.transform.parent = null;
            o.destroyed = true;
            foreach (Component c in o.components)
                c.destroyed = true;
            objects.Remove(o);
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (m.awoken)
                return;
            m.awoken = true;
            Send(m, "Awake");
        }

        // Runs the coroutine to its next yield and schedules the step after it.
        internal static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
                return;
            c.afterFrame = frame;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
            coroutines.Add(c);
        }

        internal static void Send(MonoBehaviour m, string method)
        {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info == null)
                return;
            try
            {
                if (info.Invoke(m, null) is IEnumerator routine)
                    m.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Mouse messages reach an object's scripts only while it has an enabled box collider.
        static void SendMouse(string method)
        {
            if (held == null || !(held.components.OfType<BoxCollider>().Any(b => b.enabled) || held.components.OfType<BoxCollider2D>().Any(b => b.enabled)))
                return;
            held.SendMessage(method);
        }
    }
}
