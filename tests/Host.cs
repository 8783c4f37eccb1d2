using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for the tests.
static class Make
{
    // Opens the level with its main camera and what build makes.
    public static void Open(int level, Action build)
    {
        Host.levels = new[] { "MainMenu", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5" };
        Host.Open(level, () =>
        {
            Object<Camera>("Main Camera").tag = "MainCamera";
            build?.Invoke();
        });
    }

    // A named object holding a T and the others; returns its T.
    public static T Object<T>(string name, params Type[] others) where T : Component
    {
        var go = new GameObject(name, others);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    // A named object holding the script T, its unset fields filled as a scene would, GameObjects inactive.
    public static T Script<T>(string name) where T : Component
    {
        var script = Object<T>(name);
        foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            var type = field.FieldType;
            field.SetValue(script, type == typeof(Sprite[]) ? new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() }
                : type == typeof(GameObject[]) ? Enumerable.Range(0, 6).Select(i => i == 0 ? new GameObject(field.Name) : Hidden(field.Name)).ToArray()
                : type == typeof(GameObject) ? Hidden(field.Name)
                : type == typeof(Transform) ? new GameObject(field.Name).transform
                : typeof(Component).IsAssignableFrom(type) ? new GameObject(field.Name).AddComponent(type)
                : null);
        }
        return script;
    }

    // count children of parent, tagged tag.
    public static GameObject[] Children(GameObject parent, int count, string tag, params Type[] types) =>
        Enumerable.Range(0, count).Select(i => new GameObject(tag, types) { tag = tag, transform = { parent = parent.transform } }).ToArray();

    // A named object that starts inactive.
    public static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // The sounds and effects that the code finds by name.
    public static void Sounds(params string[] names) => Array.ForEach(names, name => new GameObject(name, typeof(AudioSource), typeof(ParticleSystem)));

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static bool Playing(string name) => Find<AudioSource>(name).isPlaying;

    // The mouse over a world point, the camera at the origin.
    public static void Mouse(float x, float y) => Host.mousePosition = new Vector3(750 + 100 * x, 500 + 100 * y);

    // Grabs the item where it stands, drags it to a point and lets it go.
    public static void Drag(Component item, float x, float y)
    {
        Mouse(item.transform.position.x, item.transform.position.y);
        item.gameObject.SendMessage("OnMouseDown");
        Mouse(x, y);
        item.gameObject.SendMessage("OnMouseDrag");
        item.gameObject.SendMessage("OnMouseUp");
    }

    // A button on the object, sending message to target.
    public static tk2dButton Button(GameObject on, Component target, string message)
    {
        var button = on.AddComponent<tk2dButton>();
        (button.targetObject, button.messageName) = (target.gameObject, message);
        return button;
    }

    // Holds Escape for six frames.
    public static void Escape()
    {
        Host.keys.Add(KeyCode.Escape);
        Host.Play(0.1f);
    }

    // Delivers each other object's trigger contact to the tool.
    public static void Touch(Component tool, params GameObject[] others) => Contact(tool, "OnTriggerEnter", others);

    public static void Contact(Component tool, string message, params GameObject[] others) =>
        Array.ForEach(others, other => tool.gameObject.SendMessage(message, other.GetComponent<Collider>()));

    public static string Console(Action action)
    {
        var (output, before) = (new StringWriter(), System.Console.Out);
        System.Console.SetOut(output);
        action();
        System.Console.SetOut(before);
        return output.ToString();
    }
}
