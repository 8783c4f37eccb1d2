using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for the tests: opens a level built by the test, makes named objects, moves the mouse,
// delivers trigger contacts and reads the console.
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

    // count children of parent, tagged tag, each holding the given components.
    public static GameObject[] Children(GameObject parent, int count, string tag, params Type[] types)
    {
        var children = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            children[i] = new GameObject(tag, types) { tag = tag };
            children[i].transform.parent = parent.transform;
        }
        return children;
    }

    // A named object that starts inactive.
    public static GameObject Hidden(string name, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.SetActive(false);
        return go;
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

    public static void Camera() => Object<Camera>("Main Camera").tag = "MainCamera";

    // Puts the mouse over a world point of the camera at the origin.
    public static void Mouse(float x, float y) => Host.mousePosition = new Vector3(750 + 100 * x, 500 + 100 * y);

    // Grabs the item where it stands, drags it to a world point and lets it go.
    public static void Drag(Component item, float x, float y)
    {
        Mouse(item.transform.position.x, item.transform.position.y);
        item.gameObject.SendMessage("OnMouseDown");
        Mouse(x, y);
        item.gameObject.SendMessage("OnMouseDrag");
        item.gameObject.SendMessage("OnMouseUp");
    }

    // A 2D Toolkit button on the object, sending message to target.
    public static tk2dButton Button(GameObject on, Component target, string message)
    {
        var button = on.AddComponent<tk2dButton>();
        button.targetObject = target.gameObject;
        button.messageName = message;
        return button;
    }

    // Holds Escape for a frame.
    public static void Escape()
    {
        Host.keys.Add(KeyCode.Escape);
        Host.Frame(0.1f);
    }

    public static void Touch(Component tool, GameObject other, string message = "OnTriggerEnter") =>
        tool.gameObject.SendMessage(message, other.GetComponent<Collider>());

    public static string Console(Action action)
    {
        var (output, before) = (new StringWriter(), System.Console.Out);
        System.Console.SetOut(output);
        action();
        System.Console.SetOut(before);
        return output.ToString();
    }
}
