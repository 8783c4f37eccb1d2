using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for the tests: opens a level built by the test, makes named objects, and reads the console.
static class Make
{
    public static void Open(int level, Action build)
    {
        Host.levels = new[] { "MainMenu", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5" };
        Host.Open(level, build);
    }

    // A named object holding a T and the other given components; returns its T.
    public static T Object<T>(string name, params Type[] others) where T : Component
    {
        var go = new GameObject(name, others);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    // Objects holding an AudioSource and a ParticleSystem, as the sounds and effects that TS.Sound_Manager finds by name.
    public static void Sounds(params string[] names)
    {
        foreach (var name in names)
        {
            new GameObject(name, typeof(AudioSource), typeof(ParticleSystem));
        }
    }

    public static bool Playing(string name) => GameObject.Find(name).GetComponent<AudioSource>().isPlaying;

    public static string Console(Action action)
    {
        var (output, before) = (new StringWriter(), System.Console.Out);
        System.Console.SetOut(output);
        action();
        System.Console.SetOut(before);
        return output.ToString();
    }
}
