/*
 * Exercises scene two's makeup picks (blush, lipstick, lens and eyelashes) and their brushes. Two
 * sets up each test's scene, and Press imitates a UI button click. Brushes are touched on mask
 * tiles made with Make.Children. A pick resets a brush's counter and shows its preview, and
 * painting every tile raises one of the flags a to d. Once all four flags are set, Next appears,
 * and clicking it loads level 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SceneTwoTests
{
    // Scene2 with SceneTwo's fields filled, and the objects and sounds that its code finds.
    static SceneTwo Two(params string[] sounds)
    {
        SceneTwo two = null;
        Make.Open(2, () =>
        {
            Make.Sounds(sounds);
            Make.Object<EventSystem>("EventSystem");
            new GameObject("inid", typeof(SpriteRenderer));
            new GameObject("close_eyes", typeof(SpriteRenderer));
            two = Make.Script<SceneTwo>("SceneTwo");
            foreach (var picked in new[] { two.blushOnRenderer, two.lipstickRenderer, two.lenseRenderer })
            {
                // The preview animators start off, so a test can see that a pick turns its
                // animator on.
                picked.gameObject.AddComponent<Animator>().enabled = false;
            }
        });
        return two;
    }

    // Clicks a UI button: it becomes the selected object, then select runs with its index.
    static Sprite Press(Action<int> select, int index)
    {
        var button = Make.Object<Image>("button");
        // A new sprite gives the returned object a unique identity, so Assert.Same can show that
        // the pick copied this button's image.
        button.sprite = new Sprite();
        EventSystem.current.SetSelectedGameObject(button.gameObject);
        select(index);
        return button.sprite;
    }

    static bool Shown(string name) => Make.Find<SpriteRenderer>(name).enabled;

    static bool Effect(string name) => Make.Find<ParticleSystem>(name).isPlaying;

    [Fact]
    public void Tabs_show_the_chosen_scroller_and_push_inid_back()
    {
        var two = Two();
        Press(two.Select_Scrollers, 2);
        Assert.True(two.Scrollers[2].activeSelf && !two.Scrollers[0].activeSelf);
        // Choosing a tab pushes "inid" back to sorting order -100. A lens pick instead brings it
        // forward to 100.
        Assert.Equal(-100, Make.Find<SpriteRenderer>("inid").sortingOrder);
    }

    [Fact]
    public void Blush_pick_resets_its_tiles_and_painting_them_sets_the_blush_flag()
    {
        var two = Two("taske", "goodJob", "face_part");
        var brush = Make.Script<Blush_On_Trigger>("blush brush");
        brush.gameObject.AddComponent<Drag>().IsBlushOn = true;
        (brush.endVal, brush.count) = (1, 1);
        var tiles = Make.Children(two.BlushOnMaskObject, 2, "blush", typeof(SpriteMask), typeof(BoxCollider));
        tiles[0].GetComponent<SpriteMask>().enabled = false;
        var picked = Press(two.Select_Blush_On, 1);
        // The pick re-enables every tile's mask, clears the count and starts the blush preview
        // animation.
        Assert.True(brush.count == 0 && tiles[0].GetComponent<SpriteMask>().enabled && two.blushOnRenderer.GetComponent<Animator>().enabled);
        Assert.False(two.EyeLashesRendererOnFace.enabled || Shown("close_eyes"));
        Assert.Same(picked, two.blushOnRenderer.sprite);
        Assert.Same(two.blushonSprites[1], two.blushOnRendererOnFace.sprite);
        // Dragging the brush starts the face effect and the "taske" sound.
        Make.Drag(brush, 0, 0);
        Assert.True(Effect("face_part") && Make.Playing("taske"));

        // With endVal 1, the first tile sets a and hides that tile's mask but brings no praise.
        // The second tile plays goodJob and the brush effect, and the count ends at 0.
        Make.Touch(brush, tiles[0]);
        Assert.True(two.a && !tiles[0].GetComponent<SpriteMask>().enabled && !Make.Playing("goodJob"));
        Make.Touch(brush, tiles[1]);
        Assert.True(Make.Playing("goodJob") && brush.ps.isPlaying && brush.count == 0);
    }

    [Fact]
    public void Lipstick_shrinks_while_held_and_its_91st_tile_is_praised()
    {
        var two = Two("taske", "nice", "lips_part");
        var lipstick = Make.Script<Lipstick_Trigger>("lipstick");
        lipstick.gameObject.AddComponent<Drag>().IsLipstick = true;
        // Both values start at 90 so the test can see that the pick resets count to 0.
        lipstick.count = lipstick.endVal = 90;
        var tiles = Make.Children(two.LipstickMaskObject, 91, "lipstick", typeof(SpriteMask), typeof(BoxCollider));
        var picked = Press(two.Select_Lipstick, 1);
        Assert.True(lipstick.count == 0 && two.lipstickRenderer.sprite == picked);
        lipstick.gameObject.SendMessage("OnMouseDown");
        // The lipstick shrinks to half width within 0.3 seconds while it is held.
        Host.Play(0.3f);
        Assert.Equal(0.5f, lipstick.transform.localScale.x);
        lipstick.gameObject.SendMessage("OnMouseUp");
        Host.Play(0.3f);
        Assert.Equal(1, lipstick.transform.localScale.x);
        Assert.True(Effect("lips_part"));

        // Ninety tiles set b without praise, and the ninety-first tile plays "nice".
        Make.Touch(lipstick, tiles.Take(90).ToArray());
        Assert.True(two.b && !Make.Playing("nice"));
        Make.Touch(lipstick, tiles[90]);
        Assert.True(Make.Playing("nice"));
    }

    [Fact]
    public void Lens_dropped_inside_the_eye_is_placed_and_outside_is_not()
    {
        var two = Two("taske", "par1");
        var eye = Make.Object<SpriteRenderer>("lens");
        var lens = two.LenseRendererOnDrag.gameObject.AddComponent<Drag>();
        lens.IsLense = true;
        Host.Frame(0.1f);
        Press(two.Select_Lense, 1);
        // The chosen lens is stored on the GameManager instance for the drop to use.
        Assert.Same(two.lenseSprites[1], GameManager.Instance.Selected_Lense);
        Assert.Equal(100, Make.Find<SpriteRenderer>("inid").sortingOrder);
        // A drop at (3, 3) falls outside the eye and leaves it empty. A drop at (0.2, 0.1) falls
        // inside and places the lens.
        Make.Drag(lens, 3, 3);
        Assert.False(eye.sprite || two.c);
        Make.Drag(lens, 0.2f, 0.1f);
        Assert.Same(two.lenseSprites[1], eye.sprite);
        Assert.True(two.c && Effect("par1"));
    }

    [Fact]
    public void Lashes_close_the_eyes_and_a_full_eyeshade_opens_them()
    {
        var two = Two("taske", "well_done", "par1");
        var brush = Make.Script<EyeShade_Trigger>("eyeshade brush");
        brush.gameObject.AddComponent<Drag>().IsEyeShades = true;
        brush.endVal = 1;
        var tiles = Make.Children(two.EyeLashesMaskObject, 2, "eyeshade", typeof(SpriteMask), typeof(BoxCollider));
        Press(two.Select_EyeLashes, 1);
        Assert.Same(two.eyeLashesSprites[1], two.EyeLashesRendererOnFace.sprite);
        // Picking lashes shows them on the face and closes the eyes.
        Assert.True(two.EyeLashesRendererOnFace.enabled && Shown("close_eyes"));
        brush.gameObject.SendMessage("OnMouseDown");
        // Pressing the eyeshade brush opens scroller 3.
        Assert.True(two.Scrollers[3].activeSelf);

        // With endVal 1, the first tile only sets d and the eyes stay closed. The second tile
        // plays well_done and hides both the lashes and the closed eyes.
        Make.Touch(brush, tiles[0]);
        Assert.True(two.d && Shown("close_eyes"));
        Make.Touch(brush, tiles[1]);
        Assert.True(Make.Playing("well_done"));
        Assert.False(two.EyeLashesRendererOnFace.enabled || Shown("close_eyes"));
    }

    [Fact]
    public void Next_appears_once_all_four_are_done_and_loads_Scene3()
    {
        var two = Two();
        Make.Button(two.Next, two, "Next_Button");
        two.a = two.b = two.c = true;
        Host.Frame(0.1f);
        // Three flags are not enough; Next needs all four.
        Assert.False(two.Next.activeSelf);
        two.d = true;
        Host.Frame(0.1f);
        Assert.True(two.Next.activeSelf);
        // Showing Next clears all four flags.
        Assert.False(two.a || two.b || two.c || two.d);
        two.Next.SendMessage("OnMouseUp");
        Host.Frame(0.1f);
        Assert.Equal(3, Application.loadedLevel);
        Two();
        // Escape from scene two loads level 1.
        Make.Escape();
        Assert.Equal(1, Application.loadedLevel);
    }
}
