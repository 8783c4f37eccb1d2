using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//This script handles all the collliders and ui object interactions.
public class SceneTwo : MonoBehaviour
 {
    #region Variable Setup
    /// <summary>
    /// Scrollers are indexed by Active_Scroll, so their order must match the blush, lipstick,
    /// eyelashes, lense order used by the buttons.
    /// </summary>
    [Header("Scrollers with items to select : Blush - Lipstick - EyeLashes - Lense")]
    public GameObject [] Scrollers;
    [HideInInspector]
    public int Active_Scroll;

    [Header("UI Image where Item is shown : Blush - Lipstick - EyeLashes - Lense")]
	public Image blushOnRenderer;
    public Image lipstickRenderer;
    public Image eyelashesRenderer;
    public Image lenseRenderer;

    [Header("Item sprites to be shown in UI Image : Blush - Lipstick - EyeLashes - Lense")]
    public Sprite [] blushonSprites;
    public Sprite [] lipstickSprites;
    public Sprite[] eyeLashesSprites;
    public Sprite[] lenseSprites;

    [Header("Desired Item to be shown on the Face : Blush - Lipstick - EyeLashes")]
    public SpriteRenderer blushOnRendererOnFace;
    public SpriteRenderer blushOnRendererOnFacePlaced;
    public SpriteRenderer lipstickRendererOnFace;
    public SpriteRenderer lipstickRendererOnFacePlaced;
    public SpriteRenderer EyeLashesRendererOnFace;

    [Header("Desired Item to be shown on the Face on Mouse Drag : Lense")]
    public SpriteRenderer LenseRendererOnDrag;

    [Header("Item masks objects to be reset : Blush - Lipstick - EyeLashes")]
    public GameObject BlushOnMaskObject;
    public GameObject LipstickMaskObject;
    public GameObject EyeLashesMaskObject;

	[Header("Next Button Object")]
    public GameObject Next;
    [Space(5) , Header("Dev Only")]
	#endregion
    #region Flow Control Checks
	public bool a,b,c,d;
    #endregion
    #region Unity Events
    /// <summary>
    /// Active_Scroll starts at 0, so Scrollers[0] is taken as the one shown first; the others
    /// should start inactive.
    /// </summary>
    void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
            // On Press Back Key
            if (Input.GetKeyDown(KeyCode.Escape)) {
                // Loads the previous build index; on the first scene this would ask for index -1.
                Application.LoadLevel(Application.loadedLevel-1);
			}
            // For Flow Control Check
            if (a && b && c && d)
            { 
			    // Next appears only once all four flags are set, and they are cleared straight
			    // after so this runs a single time.
			    Next.SetActive(true);
                a = false;b = false;c = false;d = false;
            }
    }
	#endregion
   
    #region Button_Events
	// ON Scroller Button Events
	public void Select_Scrollers(int i)
	{        
        // Pushes "inid" behind the face while browsing; Select_Lense raises it to 100 again.
        // Throws if no object of that name exists.
        GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder = -100;
        if (Active_Scroll != i)
        {
            // Switching to the same index does nothing, so a repeated press never hides the open
            // scroller.
            Scrollers[Active_Scroll].SetActive(false);
            Scrollers[i].SetActive(true);
            Active_Scroll = i;
        }
	}
    // ON Scroller Items BLUSHON Button Events
    public void Select_Blush_On(int i)
    {
        // Telling Script There Is No Mask In Area
        FindObjectOfType<Blush_On_Trigger>().count = 0;
        // Closing Eyes Closed Sprite
        EyeLashesRendererOnFace.enabled = false;
        // The closed-eyes sprite is shown only with lashes, so picking any other item hides it
        // along with the lashes.
        GameObject.Find("close_eyes").GetComponent<SpriteRenderer>().enabled = false;
        // Handling Current Face To Original Face
        Mask_Reset(BlushOnMaskObject, true);

        // Grabbing Selected Item
        GameObject _ButtonSelect = EventSystem.current.currentSelectedGameObject;
        // Setting UI Image Renderer Sprite
        this.blushOnRenderer.GetComponent<Image>().sprite = _ButtonSelect.GetComponent<Image>().sprite;
        // For Moving Item on UI Canvas Image For Reuse
        this.blushOnRenderer.GetComponent<Animator>().enabled = true;
        // For Face SpriteRenderer
		this.blushOnRendererOnFace.sprite = blushonSprites[i];
        // Both the drag sprite and the placed sprite take the same index, so blushonSprites must
        // line up with the scroller buttons.
        this.blushOnRendererOnFacePlaced.sprite = blushonSprites[i];
    }
    // ON Scroller Items LIPSTICK Button Events
    public void Select_Lipstick(int i)
    {
        // Telling Script There Is No Mask In Area
        FindObjectOfType<Lipstick_Trigger>().count = 0;
        // Closing Eyes Closed Sprite
        EyeLashesRendererOnFace.enabled = false;
        GameObject.Find("close_eyes").GetComponent<SpriteRenderer>().enabled = false;
        // Handling Current Face To Original Face
        Mask_Reset(LipstickMaskObject, true);

        // Grabbing Selected Item
        GameObject _ButtonSelect = EventSystem.current.currentSelectedGameObject;
        // Setting UI Image Renderer Sprite
        this.lipstickRenderer.GetComponent<Image>().sprite = _ButtonSelect.GetComponent<Image>().sprite;
        // For Moving Item on UI Canvas Image For Reuse
        this.lipstickRenderer.GetComponent<Animator>().enabled = true;
        // For Face SpriteRenderer
        lipstickRendererOnFace.sprite = lipstickSprites[i];
        // Same index for the drag and placed lipstick; lipstickSprites must follow the button
        // order.
        lipstickRendererOnFacePlaced.sprite = lipstickSprites[i];

    }
    // ON Scroller Items LENSE Button Events
    public void Select_Lense(int i)
    {
		// Raises "inid" above the face so the lens is drawn on top while it is placed.
		GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder = 100;
        // Colsing Eyes Closed Sprite
        EyeLashesRendererOnFace.enabled = false;
        GameObject.Find("close_eyes").GetComponent<SpriteRenderer>().enabled = false;
        // Setting Up Sprite In Game Manager
        GameManager.Instance.Selected_Lense = lenseSprites[i];
        // Grabbing Selected Item
        GameObject _ButtonSelect = EventSystem.current.currentSelectedGameObject;

        // Setting UI Image Renderer Sprite
        this.lenseRenderer.GetComponent<Image>().sprite = _ButtonSelect.GetComponent<Image>().sprite;
        // For Moving Item on UI Canvas Image For Reuse
        this.lenseRenderer.GetComponent<Animator>().enabled = true;
        // For Face SpriteRenderer
        LenseRendererOnDrag.sprite = lenseSprites[i];
    }
    // ON Scroller Items EYE LASHES Button Events
    public void Select_EyeLashes(int i)
    {
        // Telling Script There Is No Mask In Area
        FindObjectOfType<EyeShade_Trigger>().count = 0;

        // Handling Current Face To Original Face
        Mask_Reset(EyeLashesMaskObject, true);

        // Grabbing Selected Item
        GameObject _ButtonSelect = EventSystem.current.currentSelectedGameObject;
        // For Face SpriteRenderer
        EyeLashesRendererOnFace.enabled = true;
        // Lashes are shown with the eyes closed so they can be seen on the lid.
        GameObject.Find("close_eyes").GetComponent<SpriteRenderer>().enabled = true;
        // Unlike the other items, lashes go on the face at once, with no UI image or animator to
        // drag.
        EyeLashesRendererOnFace.sprite = eyeLashesSprites[i];
    }
    // Mask_Reset Setter
    void Mask_Reset(GameObject maskObject, bool flag)
	{	
        // Each child must carry both a SpriteMask and a BoxCollider, or GetComponent returns null
        // and this throws.
        for (int i = 0; i < maskObject.transform.childCount; i++)
        {
            maskObject.transform.GetChild(i).gameObject.GetComponent<SpriteMask>().enabled = flag;
            maskObject.transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = flag;
        }
	}
    // Next Button
    void Next_Button()
	{
        // Uses the scene name, so "Scene3" must be in the build settings.
        Application.LoadLevel("Scene3");
    }
    #endregion
    }
