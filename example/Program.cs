// The host's part for the game's first scene, the main menu at build index 0: it builds the
// objects the scene's scripts look up, presses play and prints what came of it.
using System;
using UnityEngine;

class Program
{
    static readonly string[] sounds = { "s_bg", "s_down", "s_up", "s_task" };

    static void Main()
    {
        Host.Clear(0);
        new GameObject("Helper").AddComponent<Helper>();
        foreach (string s in sounds)
            new GameObject(s).AddComponent<AudioSource>();
        new GameObject("p_btn").AddComponent<ParticleSystem>();
        new GameObject("play").transform.position = new Vector3(0, -1.5f, 0);
        GameObject.Find("s_bg").AddComponent<BgSoundScript>();
        GameObject menu = new GameObject("MainMenu");
        menu.AddComponent<MainMenu>();
        Host.Run(0.1f);

        Console.WriteLine("press play (NextBtn)");
        menu.SendMessage("NextBtn");
        float pressed = Time.time;
        for (int i = 0; i < 6; i++)
        {
            Host.Run(0.2f);
            Console.Write((Time.time - pressed).ToString("0.00") + " s later, playing:");
            foreach (string s in sounds)
                if (GameObject.Find(s) != null && GameObject.Find(s).GetComponent<AudioSource>().isPlaying)
                    Console.Write(" " + s);
            GameObject p = GameObject.Find("p_btn");
            Console.WriteLine(p == null ? "" : "; p_btn at " + p.transform.position + (p.GetComponent<ParticleSystem>().isPlaying ? ", playing" : ""));
        }
        Console.WriteLine("scene requested: " + Host.Scene);
    }
}
