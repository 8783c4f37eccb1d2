using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SceneTwoTests
{
    // Scene2 with SceneTwo and what its fields hold, "inid", "close_eyes", the camera, the event system
    // and the given sounds.
    static SceneTwo Two(params string[] sounds)
    {
        SceneTwo two = null;
        Make.Open(2, () =>
        {
            Make.Sounds(sounds);
            Make.Camera();
            Make.Object<EventSystem>("EventSystem");
            new GameObject("inid", typeof(SpriteRenderer));
            new GameObject("close_eyes", typeof(SpriteRenderer));
            two = Make.Object<SceneTwo>("SceneTwo");
            two.Scrollers = Enumerable.Range(0, 4).Select(i => new GameObject("scroller")).ToArray();
            foreach (var scroller in two.Scrollers.Skip(1))
            {
                scroller.SetActive(false);
            }
            two.blushOnRenderer = Picked("blush image");
            two.lipstickRenderer = Picked("lipstick image");
            two.lenseRenderer = Picked("lens image");
            two.blushonSprites = two.lipstickSprites = two.eyeLashesSprites = two.lenseSprites = new[] { new Sprite(), new Sprite() };
            two.blushOnRendererOnFace = Make.Object<SpriteRenderer>("blush on face");
            two.blushOnRendererOnFacePlaced = Make.Object<SpriteRenderer>("blush placed");
            two.lipstickRendererOnFace = Make.Object<SpriteRenderer>("lipstick on face");
            two.lipstickRendererOnFacePlaced = Make.Object<SpriteRenderer>("lipstick placed");
            two.EyeLashesRendererOnFace = Make.Object<SpriteRenderer>("lashes");
            two.LenseRendererOnDrag = Make.Object<SpriteRenderer>("lens on drag");
            two.BlushOnMaskObject = new GameObject("blush tiles");
            two.LipstickMaskObject = new GameObject("lipstick tiles");
            two.EyeLashesMaskObject = new GameObject("eyeshade tiles");
            two.Next = Make.Hidden("Next");
        });
        return two;
    }

    // The UI image that shows the picked item, its Animator off.
    static Image Picked(string name)
    {
        var image = Make.Object<Image>(name, typeof(Animator));
        image.GetComponent<Animator>().enabled = false;
        return image;
    }

    // Clicks a new UI button: it becomes the selected object, then its Select_ method runs with its index.
    static Sprite Press(Action<int> select, int index)
    {
        var button = Make.Object<Image>("button");
        button.sprite = new Sprite();
        EventSystem.current.SetSelectedGameObject(button.gameObject);
        select(index);
        return button.sprite;
    }

    // A tool holding the trigger T, a Drag and its own particles as T's ps.
    static T Tool<T>(string name) where T : Component => Make.Object<T>(name, typeof(Drag), typeof(ParticleSystem));

    static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;

    static bool Effect(string name) => GameObject.Find(name).GetComponent<ParticleSystem>().isPlaying;

    [Fact]
    public void Tabs_show_the_chosen_scroller_and_push_inid_back()
    {
        var two = Two();
        Press(two.Select_Scrollers, 2);
        Assert.True(two.Scrollers[2].activeSelf);
        Assert.False(two.Scrollers[0].activeSelf);
        Assert.Equal(-100, GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void Blush_pick_resets_its_tiles_and_painting_them_sets_the_blush_flag()
    {
        var two = Two("taske", "goodJob", "face_part");
        var brush = Tool<Blush_On_Trigger>("blush brush");
        brush.GetComponent<Drag>().IsBlushOn = true;
        brush.ps = brush.GetComponent<ParticleSystem>();
        brush.endVal = 1;
        brush.count = 1;
        var tiles = Make.Children(two.BlushOnMaskObject, 2, "blush", typeof(SpriteMask), typeof(BoxCollider));
        tiles[0].GetComponent<SpriteMask>().enabled = false;
        Host.Frame(0.1f);
        var picked = Press(two.Select_Blush_On, 1);
        Assert.Equal(0, brush.count);
        Assert.True(tiles[0].GetComponent<SpriteMask>().enabled);
        Assert.False(two.EyeLashesRendererOnFace.enabled);
        Assert.False(Shown("close_eyes"));
        Assert.Same(picked, two.blushOnRenderer.sprite);
        Assert.True(two.blushOnRenderer.GetComponent<Animator>().enabled);
        Assert.Same(two.blushonSprites[1], two.blushOnRendererOnFace.sprite);
        Make.Drag(brush, 0, 0);
        Assert.True(Effect("face_part"));
        Assert.True(Make.Playing("taske"));

        Make.Touch(brush, tiles[0]);
        Assert.True(two.a);
        Assert.False(tiles[0].GetComponent<SpriteMask>().enabled);
        Assert.False(Make.Playing("goodJob"));
        Make.Touch(brush, tiles[1]);
        Assert.True(Make.Playing("goodJob"));
        Assert.Equal(0, brush.count);
    }

    [Fact]
    public void Lipstick_shrinks_while_held_and_its_91st_tile_is_praised()
    {
        var two = Two("taske", "nice", "lips_part");
        var lipstick = Tool<Lipstick_Trigger>("lipstick");
        lipstick.GetComponent<Drag>().IsLipstick = true;
        lipstick.ps = lipstick.GetComponent<ParticleSystem>();
        lipstick.count = 5;
        var tiles = Make.Children(two.LipstickMaskObject, 91, "lipstick", typeof(SpriteMask), typeof(BoxCollider));
        Host.Frame(0.1f);
        var picked = Press(two.Select_Lipstick, 1);
        Assert.Equal(0, lipstick.count);
        Assert.Same(picked, two.lipstickRenderer.sprite);
        lipstick.gameObject.SendMessage("OnMouseDown");
        Host.Play(0.3f);
        Assert.Equal(0.5f, lipstick.transform.localScale.x);
        lipstick.gameObject.SendMessage("OnMouseUp");
        Host.Play(0.3f);
        Assert.Equal(1, lipstick.transform.localScale.x);
        Assert.True(Effect("lips_part"));

        foreach (var tile in tiles.Take(90))
        {
            Make.Touch(lipstick, tile);
        }
        Assert.True(two.b);
        Assert.False(Make.Playing("nice"));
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
        lens.transform.position = new Vector2(4, -3);
        Host.Frame(0.1f);
        Press(two.Select_Lense, 1);
        Assert.Same(two.lenseSprites[1], GameManager.Instance.Selected_Lense);
        Assert.Equal(100, GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder);
        Make.Drag(lens, 3, 3);
        Assert.Null(eye.sprite);
        Assert.False(two.c);

        Make.Drag(lens, 0.2f, 0.1f);
        Assert.Same(two.lenseSprites[1], eye.sprite);
        Assert.True(two.c);
        Assert.True(Effect("par1"));
    }

    [Fact]
    public void Lashes_close_the_eyes_and_a_full_eyeshade_opens_them()
    {
        var two = Two("taske", "well_done", "par1");
        var brush = Tool<EyeShade_Trigger>("eyeshade brush");
        brush.GetComponent<Drag>().IsEyeShades = true;
        brush.ps = brush.GetComponent<ParticleSystem>();
        brush.endVal = 1;
        var tiles = Make.Children(two.EyeLashesMaskObject, 2, "eyeshade", typeof(SpriteMask), typeof(BoxCollider));
        Host.Frame(0.1f);
        Press(two.Select_EyeLashes, 1);
        Assert.Same(two.eyeLashesSprites[1], two.EyeLashesRendererOnFace.sprite);
        Assert.True(two.EyeLashesRendererOnFace.enabled);
        Assert.True(Shown("close_eyes"));
        brush.gameObject.SendMessage("OnMouseDown");
        Assert.True(two.Scrollers[3].activeSelf);

        Make.Touch(brush, tiles[0]);
        Assert.True(two.d);
        Assert.True(Shown("close_eyes"));
        Make.Touch(brush, tiles[1]);
        Assert.True(Make.Playing("well_done"));
        Assert.False(two.EyeLashesRendererOnFace.enabled);
        Assert.False(Shown("close_eyes"));
    }

    [Fact]
    public void Next_appears_once_all_four_are_done_and_loads_Scene3()
    {
        var two = Two();
        Make.Button(two.Next, two, "Next_Button");
        two.a = two.b = two.c = true;
        Host.Frame(0.1f);
        Assert.False(two.Next.activeSelf);
        two.d = true;
        Host.Frame(0.1f);
        Assert.True(two.Next.activeSelf);
        Assert.False(two.a || two.b || two.c || two.d);
        two.Next.SendMessage("OnMouseUp");
        Host.Frame(0.1f);
        Assert.Equal(3, Application.loadedLevel);

        Two();
        Make.Escape();
        Assert.Equal(1, Application.loadedLevel);
    }
}
