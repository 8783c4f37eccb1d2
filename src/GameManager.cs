/*
 * Lazily created singleton holding state shared between scripts; Drag writes the press position
 * and object name here.
 */
using UnityEngine;

public class GameManager
{

    private static GameManager instance;
    /// <summary>
    /// Private so Instance is the only way to get one; it is created on first access.
    /// </summary>
    private GameManager() { }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
    public bool check;
    public bool b_isRateCall;
    public Vector2 oldPosition;
    public string faceLayer;
    public bool isMaskOverride;
    public int cocumberCount;
    public Sprite Selected_Lense;
}
