// The scene's part for the tests: builds the objects that a scene's scripts look up by name.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // A fresh scene at that build index, with the Helper, sounds and particles every stage holds.
    public static void Open(int level)
    {
        Host.Clear(level);
        Make("Helper", typeof(Helper));
        Make("s_up s_down s_task s_final s_mixer s_pour s_pour2 s_wheel _s_wheel s_v1 s_v2 s_v3 s_v4 s_v5 s_v6 s_v7 s_v8 s_v9", typeof(AudioSource));
        Make("p_btn p_final", typeof(ParticleSystem));
    }

    // One object for each name, with those components; returns the last.
    public static GameObject Make(string names, params Type[] components)
    {
        GameObject o = null;
        foreach (string name in names.Split(' '))
        {
            o = new GameObject(name);
            foreach (Type t in components)
                o.AddComponent(t);
        }
        return o;
    }

    public static GameObject At(this GameObject o, float x, float y, GameObject parent = null)
    {
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    public static GameObject Tagged(this GameObject o, string tag)
    {
        o.tag = tag;
        return o;
    }

    // A drop target or hint: a sprite of that size.
    public static GameObject Target(string name, float x, float y, float size)
    {
        GameObject o = Make(name, typeof(SpriteRenderer)).At(x, y);
        o.transform.localScale = new Vector3(size, size, 1);
        return o;
    }

    // Wheels that turn once a second when code enables them.
    public static GameObject Wheels(string names)
    {
        GameObject o = Make(names, typeof(rotate_wheel));
        foreach (string name in names.Split(' '))
        {
            rotate_wheel w = Get<rotate_wheel>(name);
            w.time = 1;
            w.enabled = false;
        }
        return o;
    }

    // Turns the wheel one step past the count that GameManager asks for.
    public static void Turn(steeringWheel_ wheel)
    {
        for (int i = 0; i <= GameManager.Instance._CounterCircle; i++)
            wheel.OnDrag(new PointerEventData { position = new Vector2(50, 0) });
    }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static float Size(string name) { return GameObject.Find(name).transform.localScale.x; }

    public static bool Playing(string name) { return Get<AudioSource>(name).isPlaying; }

    public static Sprite[] Sprites(string names) { return names.Split(' ').Select(n => new Sprite { name = n }).ToArray(); }

    // What the action printed.
    public static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter w = new StringWriter();
        Console.SetOut(w);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return w.ToString();
    }

    // A player's finger: press on the object, drag to the point, release.
    public static void DragOnto(GameObject o, float x, float y)
    {
        Host.Press(o, o.transform.position);
        Host.DragTo(new Vector2(x, y));
        Host.Release();
    }
}
