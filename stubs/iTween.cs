// Small working replacement for iTween: ScaleTo with x, y, speed and loopType, Hash and Stop, as PopUp
// uses them. The component it adds moves the object's x and y scale linearly at speed units a second.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        none,
        pingPong
    }

    Vector3 from, to;
    float speed, elapsed;
    bool pingPong;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = new Vector3((float)args["x"], (float)args["y"], tween.from.z);
        tween.speed = (float)args["speed"];
        tween.pingPong = args["loopType"] is LoopType.pingPong;
    }

    public static void Stop(GameObject target)
    {
        for (iTween t; (t = target.GetComponent<iTween>()) != null;)
        {
            Destroy(t);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float length = Vector2.Distance(from, to);
        float k = length > 0 && speed > 0 ? elapsed * speed / length : 1;
        if (pingPong)
        {
            k %= 2;
            k = k > 1 ? 2 - k : k;
        }
        k = Mathf.Clamp(k, 0, 1);
        transform.localScale = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z);
    }
}
