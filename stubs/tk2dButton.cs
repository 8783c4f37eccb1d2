// Small working replacement for the 2D Toolkit button: released while enabled, it sends messageName to
// targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    void OnMouseUp()
    {
        if (enabled && targetObject)
        {
            targetObject.SendMessage(messageName);
        }
    }
}
