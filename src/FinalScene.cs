/*
 * Spawns copies of the scene's "DepthMask" object at given points while the shared rate flag is
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using TS;

public class FinalScene : MonoBehaviour
{

    void Start()
    {

    }

    public void AddMask(float x, float y)
    {
        if (GameManager.Instance.b_isRateCall)
        {
            Debug.Log("Rect Start");
            // Only points strictly within -2..2 on both axes count: (1.5, -0.5) spawns a mask, (2,
            // 0) does not.
            if (x < 2 && x > -2 && y < 2 && y > -2)
            {
                Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0), Quaternion.identity);
                Debug.Log("In To The Rect Start");
            }
            Debug.Log("Rect End");
        }

    }
}
