/*
 * Controls the first scene. It resets the shared cocumber counter, raises the sortingOrder of the
 * object named inid after 1.5 s, and goes back one build index on Escape. It also holds the face
 * sprites and the steamer sequence that other steps use.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneOne : MonoBehaviour
{
    public GameObject FaceWash_Drops;
    public GameObject Pinples;
    public GameObject Water_Drops;
    public GameObject lemon_Maske;
    public GameObject strawberry_Maske;
    public GameObject Steam_Bubbles;
    public GameObject Next;
    public ParticleSystem steamPS;
    public SpriteRenderer eyesClose;
    public SpriteRenderer lips;
    public Sprite[] lipsSprites;
    // Use this for initialization
    IEnumerator Start()
    {
        // DragForMixing counts cocumber drops in this shared counter and acts at two, so it must
        // start from zero in each scene load.
        GameManager.Instance.cocumberCount = 0;
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder = 50;

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }


    /// <summary>
    /// Four-second steam step: it closes the eyes, disables the steamer button so the step cannot
    /// restart, then stops the steam, marks completion, moves the steamer aside and enables the
    /// pimple_popper spring-in.
    /// </summary>
    IEnumerator Steamer()
    {
        eyesClose.enabled = true;
        GameObject.Find("steamer").GetComponent<tk2dButton>().enabled = false;
        steamPS.Play();
        TS.Sound_Manager.Play_Sound("steams");
        yield return new WaitForSeconds(4f);
        // The two-argument overload stops the source instead of playing it.
        TS.Sound_Manager.Play_Sound("steams", 0);
        eyesClose.enabled = false;
        steamPS.Stop();
        TS.Sound_Manager.Taske_Complete();
        Steam_Bubbles.SetActive(true);
        GameObject.Find("steamer").transform.DOMove(new Vector2(-3.41f, -1.88f), 1f).SetEase(Ease.OutBack);
        GameObject.Find("pimple_popper").GetComponent<Item_In_Spring>().enabled = true;

    }

    /// <summary>
    /// New_Trigger calls this with 0 and 3; i must be a valid index into lipsSprites.
    /// </summary>
    public void Lips_And_Eyes(int i,bool eyeClose)
    {
        lips.sprite = lipsSprites[i];
        eyesClose.enabled = eyeClose;
    }

    void Next_Button()
    {
        Application.LoadLevel("Scene2");
    }

}
