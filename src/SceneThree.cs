/*
 * Controls the dress-up scene. Only one item scroller shows at a time, and picking an item sets
 * the matching sprite on the doll and plays an effect. Picks of bracelet, crown, dress, earing,
 * bag and shoes each set one of six flags, which Update polls. When all six are set, Next appears
 * with completion effects. Next_Button then switches to the final layout.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class SceneThree : MonoBehaviour
{
    public GameObject[] Scrolls;
    public int Active_Index;


    public Sprite[] breslate_Sprites;
    public Sprite[] Crown_Sprites;
    public Sprite[] Dress_Sprites;
    public Sprite[] Earing_Sprites;
    public Sprite[] Bag_Sprites;
    public Sprite[] Shoes_Sprites;
    public Sprite[] Neckless_Sprites;

    public SpriteRenderer breslate;
    public SpriteRenderer crown;
    public SpriteRenderer dress;
    public SpriteRenderer earing;
    public SpriteRenderer bag;
    public SpriteRenderer shoes;
    public SpriteRenderer neckless;

    public ParticleSystem p1, p2, p3, p4, p5, p6;

    public GameObject Buttons_Animation;
    public GameObject Next;
    public GameObject Final_Buttons;
    public GameObject Ads_Call;
    // Use this for initialization

    IEnumerator Start()
    {
        // The category buttons appear after a one-second delay.
        yield return new WaitForSeconds(1f);
        Buttons_Animation.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
        // Repeat picks in one category just set the same flag again, so all six categories are
        // needed. Clearing the flags makes this fire once per full set, and a later full set fires
        // it again.
        if (a && b && c && d && e && f)
        {
            Next.SetActive(true);
            TS.Sound_Manager.Well_Done();
            TS.Sound_Manager.Scene_Complete();
            a = false;
            b = false;
            c = false;
            d = false;
            e = false;
            f = false;
        }
    }

    /// <summary>
    /// Hides the current scroller and shows scroller i, so Active_Index must already be a valid
    /// index (its default is 0). Cases 0, 1 and 3 zoom this object to 1.442303 and move it down,
    /// and cases 2, 4 and 5 return it to the origin at scale 1. Any other i only swaps scrollers.
    /// </summary>
    public void Select_Scroller(int i)
    {
        Scrolls[Active_Index].SetActive(false);
        Scrolls[i].SetActive(true);
        Active_Index = i;
        if (i == 0)
        {
            gameObject.transform.DOMove(new Vector2(0f, -1.4087f), 1f).SetEase(Ease.OutBack);
            gameObject.transform.DOScale(new Vector2(1.442303f, 1.442303f), 1f).SetEase(Ease.OutBack);
        }
        else if(i==1)
        {
            gameObject.transform.DOMove(new Vector2(0f, -1.4087f), 1f).SetEase(Ease.OutBack);
            gameObject.transform.DOScale(new Vector2(1.442303f, 1.442303f), 1f).SetEase(Ease.OutBack);
        }
        else if (i == 2)
        {
            gameObject.transform.DOMove(Vector2.zero, 1f).SetEase(Ease.OutBack);
            gameObject.transform.DOScale(Vector2.one, 1f).SetEase(Ease.OutBack);
        }
        else if (i == 3)
        {
            gameObject.transform.DOMove(new Vector2(0f, -1.4087f), 1f).SetEase(Ease.OutBack);
            gameObject.transform.DOScale(new Vector2(1.442303f, 1.442303f), 1f).SetEase(Ease.OutBack);
        }
        else if (i == 4)
        {
            gameObject.transform.DOMove(Vector2.zero, 1f).SetEase(Ease.OutBack);
            gameObject.transform.DOScale(Vector2.one, 1f).SetEase(Ease.OutBack);
        }
        else if (i == 5)
        {
            gameObject.transform.DOMove(Vector2.zero, 1f).SetEase(Ease.OutBack);
            gameObject.transform.DOScale(Vector2.one, 1f).SetEase(Ease.OutBack);
        }
    }
    /// <summary>
    /// Completion flags for bracelet, crown, dress, earing, bag and shoes, in that order.
    /// </summary>
    public bool a, b, c, d, e, f;
    /// <summary>
    /// Each Select method uses i to index its sprite array, so an out-of-range i throws before the
    /// sprite changes.
    /// </summary>
    public void Select_Breslate(int i)
    {
        a = true;
        p1.Play();
        breslate.sprite = breslate_Sprites[i];
    }
    public void Select_Crown(int i)
    {
        b = true;
        p2.Play();
        TS.Sound_Manager.Play_Sound("taske");
        crown.sprite = Crown_Sprites[i];
    }
    public void Select_Dress(int i)
    {
        c = true;
        p3.Play();
        TS.Sound_Manager.Play_Sound("taske");
        dress.sprite = Dress_Sprites[i];
    }
    public void Select_Earing(int i)
    {
        d = true;
        p4.Play();
        TS.Sound_Manager.Play_Sound("taske");
        earing.sprite = Earing_Sprites[i];
    }
    public void Select_Bag(int i)
    {
        e = true;
        p5.Play();
        TS.Sound_Manager.Play_Sound("taske");
        bag.sprite = Bag_Sprites[i];
    }
    public void Select_Shoes(int i)
    {
        f = true;
        p6.Play();
        TS.Sound_Manager.Play_Sound("taske");
        shoes.sprite = Shoes_Sprites[i];
    }
    /// <summary>
    /// Sets no flag, so neckless picks do not count toward completion.
    /// </summary>
    public void Select_Neckless(int i)
    {
        neckless.sprite = Neckless_Sprites[i];
    }

    /// <summary>
    /// Shows the ad object and the final buttons, and hides the selection UI, Next and the current
    /// scroller. It then moves this object to (0, 0.18) at scale 1.206569 and slides the grid
    /// object out to x 750.
    /// </summary>
    void Next_Button()
    {
        Ads_Call.SetActive(true);
        Buttons_Animation.SetActive(false);
        Next.SetActive(false);
        Scrolls[Active_Index].SetActive(false);
        Final_Buttons.SetActive(true);
        gameObject.transform.DOMove(new Vector2(0f, 0.18f), 1f);
        GameObject.Find("grid").transform.DOMove(new Vector2(750f, 0.18f), 1f);
        gameObject.transform.DOScale(new Vector2(1.206569f, 1.206569f), 1f);
    }

    /// <summary>
    /// Home and Reply both reload build index 0.
    /// </summary>
    void Home()
    {
        Application.LoadLevel(0);
    }
    void Reply()
    {
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Opens an external page through Application.OpenURL.
    /// </summary>
    void Rate_Us()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galmerix.little.princess.doll.makeover.salon.dressup.decoration");
    }
}
