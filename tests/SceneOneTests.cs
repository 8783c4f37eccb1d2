using System.Linq;
using UnityEngine;
using Xunit;

public class SceneOneTests
{
    // Scene1 with SceneOne and what its fields hold, "inid", the given sounds and the task-complete effects.
    static SceneOne One(params string[] sounds)
    {
        SceneOne one = null;
        Make.Open(1, () =>
        {
            Make.Sounds(sounds.Append("taske").Append("taske_particles").ToArray());
            new GameObject("inid", typeof(SpriteRenderer));
            one = Make.Object<SceneOne>("SceneOne");
            one.eyesClose = Make.Object<SpriteRenderer>("eyes");
            one.eyesClose.enabled = false;
            one.lips = Make.Object<SpriteRenderer>("lips");
            one.lipsSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            one.steamPS = Make.Object<ParticleSystem>("steam");
            one.FaceWash_Drops = new GameObject("FaceWash_Drops", typeof(Animator));
            one.Pinples = new GameObject("Pinples");
            one.Water_Drops = Make.Hidden("Water_Drops");
            one.Steam_Bubbles = Make.Hidden("Steam_Bubbles");
            one.Next = Make.Hidden("Next");
            one.lemon_Maske = Make.Hidden("lemon_mask", typeof(Animator), typeof(Event_Call_MakeUp), typeof(BoxCollider));
            one.strawberry_Maske = Make.Hidden("strawberry_mask", typeof(Animator), typeof(Event_Call_MakeUp), typeof(BoxCollider));
            one.lemon_Maske.GetComponent<Animator>().enabled = false;
            one.lemon_Maske.GetComponent<BoxCollider>().enabled = false;
        });
        return one;
    }

    // The next tool, waiting for its Item_In_Spring to be enabled.
    static Item_In_Spring Spring(string name)
    {
        var spring = Make.Object<Item_In_Spring>(name);
        spring.enabled = false;
        return spring;
    }

    // A tool (its Drag) holding the named child that carries the contact script T.
    static T Tool<T>(string tool, string child) where T : Component
    {
        var tip = Make.Object<T>(child, typeof(BoxCollider));
        tip.transform.parent = new GameObject(tool, typeof(Drag)).transform;
        return tip;
    }

    // Faint drops or bubbles: the first touch half-shows them, the second counts them.
    static GameObject[] Faint(GameObject parent, int count, string tag)
    {
        var faint = Make.Children(parent, count, tag, typeof(SpriteRenderer), typeof(BoxCollider));
        foreach (var item in faint)
        {
            item.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        return faint;
    }

    static void Wipe(Component towel, int drops)
    {
        foreach (var drop in Faint(new GameObject("drops"), drops, "water_drop"))
        {
            Make.Touch(towel, drop);
            Make.Touch(towel, drop);
        }
    }

    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void Start_resets_the_cucumber_count_and_raises_inid_after_one_and_a_half_seconds()
    {
        GameManager.Instance.cocumberCount = 1;
        One();
        Host.Frame(0.1f);
        Assert.Equal(0, GameManager.Instance.cocumberCount);
        var inid = GameObject.Find("inid").GetComponent<SpriteRenderer>();
        Host.Play(1.3f);
        Assert.Equal(0, inid.sortingOrder);
        Host.Play(0.3f);
        Assert.Equal(50, inid.sortingOrder);
    }

    [Fact]
    public void Face_wash_bottle_held_over_the_face_pours_and_its_drops_end_retires_it()
    {
        One("click2");
        new GameObject("sponge");
        var bottle = new GameObject("facewash_bottle", typeof(Drag), typeof(Animator), typeof(Event_Call_MakeUp));
        var face = Make.Object<Face_Collider>("face");
        face.targetObject = bottle;
        face.targetAnime = bottle.GetComponent<Animator>();
        face.targetAnime.enabled = false;
        face.capTransform = new GameObject("cap").transform;
        GameManager.Instance.oldPosition = new Vector2(3, 1);
        Make.Touch(face, bottle, "OnTriggerStay");
        Assert.True(face.targetAnime.enabled);
        Assert.Equal(-0.4f, face.capTransform.localPosition.y);
        Assert.True(Make.Playing("click2"));
        Make.Touch(face, bottle, "OnTriggerExit");
        Assert.False(face.targetAnime.enabled);
        Assert.Equal(0, face.capTransform.localPosition.y);

        bottle.SendMessage("Shampoo_Drops_End");
        Host.Play(1.1f);
        Assert.Null(bottle.GetComponent<Drag>());
        Assert.Equal(new Vector3(3, 1), bottle.transform.position);
        Assert.Equal(new Vector3(-0.05f, -2.45f), At("sponge"));
    }

    [Fact]
    public void Sponge_counts_each_bubble_on_its_second_touch_and_the_78th_brings_the_shower()
    {
        var one = One("Ketchup");
        var sponge = Make.Object<Trigger>("sponge", typeof(Drag));
        var shower = Spring("shower");
        var bubbles = Faint(one.FaceWash_Drops, 78, "shampoo_bubble");
        GameManager.Instance.oldPosition = new Vector2(4, -3);
        foreach (var bubble in bubbles.Concat(bubbles.Take(77)))
        {
            Make.Touch(sponge, bubble);
        }
        Assert.False(shower.enabled);
        Make.Touch(sponge, bubbles[77]);
        Assert.True(shower.enabled);
        Assert.Equal(-50, GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(bubbles[0].GetComponent<BoxCollider>().enabled);
        Assert.Null(sponge.GetComponent<Drag>());
        Assert.Equal(new Vector3(4, -3), sponge.transform.position);
    }

    [Fact]
    public void Face_closes_the_eyes_while_the_sponge_or_collider_f_is_on_it()
    {
        var one = One();
        var face = Make.Object<New_Trigger>("face");
        foreach (var name in new[] { "sponge", "collider_f" })
        {
            var tool = new GameObject(name, typeof(BoxCollider));
            Make.Touch(face, tool);
            Assert.Same(one.lipsSprites[0], one.lips.sprite);
            Assert.True(one.eyesClose.enabled);
            Make.Touch(face, tool, "OnTriggerExit");
            Assert.Same(one.lipsSprites[3], one.lips.sprite);
            Assert.False(one.eyesClose.enabled);
        }
    }

    [Fact]
    public void Shower_drops_the_bubbles_and_after_the_78th_brings_the_towel()
    {
        var one = One();
        var shower = new GameObject("shower", typeof(Drag));
        Make.Object<ParticleSystem>("water").transform.parent = shower.transform;
        var head = Make.Object<Shower_Trigger>("collider_s1", typeof(BoxCollider));
        head.transform.parent = shower.transform;
        var towel = Spring("towel_folded");
        new GameObject("Set_1");
        var bubbles = Make.Children(one.FaceWash_Drops, 78, "shampoo_bubble", typeof(BoxCollider));
        GameManager.Instance.oldPosition = new Vector2(5, -2);
        foreach (var bubble in bubbles.Take(77))
        {
            Make.Touch(head, bubble);
        }
        Host.Play(1.5f);
        Assert.NotNull(bubbles[0].GetComponent<Rigidbody>());
        Host.Play(0.6f);
        Assert.False(bubbles[0]);
        Assert.True(one.Water_Drops.activeSelf);

        Make.Touch(head, bubbles[77]);
        Host.Play(2.1f);
        Assert.Null(shower.GetComponent<Drag>());
        Assert.Equal(new Vector3(5, -2), shower.transform.position);
        Assert.False(towel.enabled);
        Host.Play(3);
        Assert.Equal(new Vector3(-11, 0), At("Set_1"));
        Assert.True(towel.enabled);
    }

    [Fact]
    public void Towel_passes_end_on_the_tenth_drop_and_bring_the_next_tools()
    {
        var one = One("drag_towel");
        var towel = Make.Object<Trigger>("towel_folded", typeof(Drag));
        towel.tag = "towel_folded1";
        var bowl = Spring("lemon_bowl");
        var steamer = Spring("steamer");
        var tweezer = Spring("tweezer_open");
        GameManager.Instance.oldPosition = new Vector2(-6, -2.27f);
        Host.Frame(0.1f);
        Wipe(towel, 9);
        Assert.False(one.lemon_Maske.activeSelf);
        Wipe(towel, 1);
        Host.Play(0.5f);
        Assert.True(one.lemon_Maske.activeSelf);
        Assert.True(one.lemon_Maske.GetComponent<BoxCollider>().enabled);
        Assert.True(bowl.enabled);
        Assert.Equal("towel_folded2", towel.tag);
        Assert.Equal(new Vector3(-6, -2.27f), towel.transform.position);

        Wipe(towel, 10);
        Host.Play(0.5f);
        Assert.True(steamer.enabled);
        Assert.Equal(new Vector3(-9, -2.27f), towel.transform.position);

        towel.tag = "towel_folded3";
        Wipe(towel, 10);
        Host.Play(1);
        Assert.True(tweezer.enabled);
        Assert.Equal(new Vector3(-10, -2.27f), towel.transform.position);
    }

    [Fact]
    public void Lemon_mask_wiped_in_73_tiles_then_rinsed_hands_the_towel_back()
    {
        var one = One("drag_towel");
        var point = Tool<Brush_Trigger>("brush", "point_lemon");
        point.transform.parent.parent = new GameObject("lemon_bowl").transform;
        var lemonFace = Make.Object<SpriteRenderer>("face_lemon");
        var shower2 = Spring("shower2");
        shower2.gameObject.AddComponent<Drag>();
        var towel = Make.Object<Drag>("towel_folded");
        var drop = Faint(one.Water_Drops, 1, "water_drop")[0];
        Host.Frame(0.1f);
        towel.shouldDrag = false;
        one.lemon_Maske.SetActive(true);
        var tiles = Make.Children(one.lemon_Maske, 73, "masked_object", typeof(SpriteMask), typeof(BoxCollider));
        foreach (var tile in tiles.Take(72))
        {
            Make.Touch(point, tile);
        }
        Assert.True(lemonFace.enabled);
        Make.Touch(point, tiles[72]);
        Assert.False(lemonFace.enabled);
        Assert.Null(point.transform.parent.GetComponent<Drag>());
        Assert.True(shower2.enabled);

        Make.Touch(Make.Object<Shower_Trigger>("collider_s2", typeof(BoxCollider)), one.lemon_Maske);
        Assert.True(one.lemon_Maske.GetComponent<Animator>().enabled);
        one.lemon_Maske.SendMessage("End_Lemon_Mask");
        Assert.False(one.lemon_Maske.activeSelf);
        Assert.Null(shower2.GetComponent<Drag>());
        Assert.True(towel.shouldDrag);
        Assert.Equal(1, drop.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void Steamer_steams_for_four_seconds_then_brings_the_pimple_popper_once()
    {
        var one = One("steams");
        var steamer = Make.Button(new GameObject("steamer"), one, "Steamer");
        var popper = Spring("pimple_popper");
        steamer.gameObject.SendMessage("OnMouseUp");
        Assert.True(one.eyesClose.enabled);
        Assert.True(one.steamPS.isPlaying);
        Host.Play(3.9f);
        Assert.False(popper.enabled);
        Host.Play(0.2f);
        Assert.False(one.steamPS.isPlaying);
        Assert.True(one.Steam_Bubbles.activeSelf);
        Assert.True(popper.enabled);
        steamer.gameObject.SendMessage("OnMouseUp");
        Assert.False(one.eyesClose.enabled);
        Assert.False(one.steamPS.isPlaying);
    }

    [Fact]
    public void Pimple_popper_pops_eight_pimples_then_brings_the_tray()
    {
        var one = One("scream");
        var tip = Tool<Trigger>("pimple_popper", "pimple_collider");
        var tray = Spring("tray");
        new GameObject("Set_3");
        var pimples = Make.Children(one.Pinples, 8, "pinple", typeof(BoxCollider));
        foreach (var pimple in pimples.Take(7))
        {
            Make.Touch(tip, pimple);
        }
        Assert.Same(one.lipsSprites[2], one.lips.sprite);
        Assert.True(one.eyesClose.enabled);
        Assert.False(pimples[0]);
        Host.Play(0.6f);
        Assert.Same(one.lipsSprites[1], one.lips.sprite);
        Assert.False(tray.enabled);

        Make.Touch(tip, pimples[7]);
        Host.Play(1.5f);
        Assert.True(tray.enabled);
        Assert.Null(tip.transform.parent.GetComponent<Drag>());
        Assert.Equal(new Vector3(-25, 0), At("Set_3"));
    }

    [Fact]
    public void Two_cucumbers_on_their_eyes_bring_the_strawberry_mask_and_a_miss_goes_back()
    {
        var one = One();
        Make.Camera();
        var bowl = Spring("strawberry_bowl");
        var slices = new[] { Slice("cucmber_tray1", -1), Slice("cucmber_tray2", 1) };
        Host.Frame(0.1f);
        Make.Drag(slices[0], 3, 3);
        Assert.Equal(new Vector3(-1, -3), slices[0].transform.position);
        Make.Drag(slices[0], -1, 1);
        Assert.Equal(new Vector3(-1, 1), slices[0].transform.position);
        Assert.False(bowl.enabled);
        Make.Drag(slices[1], 1, 1);
        Assert.True(one.eyesClose.enabled);
        Assert.True(bowl.enabled);
        Assert.True(one.strawberry_Maske.activeSelf);
    }

    static DragForMixing Slice(string name, float x)
    {
        var slice = Make.Object<DragForMixing>(name);
        slice.tag = "cocumber";
        slice.transform.position = new Vector2(x, -3);
        slice.targetRenderer = Make.Object<SpriteRenderer>("eye");
        slice.targetPosition = slice.targetRenderer.transform;
        slice.targetPosition.position = new Vector2(x, 1);
        return slice;
    }

    [Fact]
    public void Strawberry_mask_needs_276_tiles_then_rinsing_drops_the_cucumbers_and_hides_the_mask()
    {
        var one = One("drag_towel");
        one.strawberry_Maske.SetActive(true);
        var point = Tool<Brush_Trigger>("brush", "point_strawberry");
        point.transform.parent.parent = new GameObject("strawberry_bowl").transform;
        var strawberryFace = Make.Object<SpriteRenderer>("face_strawbery");
        new GameObject("Set_4");
        var towel = Make.Object<Drag>("towel_folded");
        var shower3 = Spring("shower3");
        shower3.gameObject.AddComponent<Drag>();
        var slices = new[] { new GameObject("cucmber_tray1", typeof(SpriteRenderer)), new GameObject("cucmber_tray2", typeof(SpriteRenderer)) };
        var tiles = Make.Children(one.strawberry_Maske, 276, "masked_object", typeof(SpriteMask), typeof(BoxCollider));
        Host.Frame(0.1f);
        towel.shouldDrag = false;
        foreach (var tile in tiles.Take(275))
        {
            Make.Touch(point, tile);
        }
        Assert.True(strawberryFace.enabled);
        Make.Touch(point, tiles[275]);
        Host.Play(1.5f);
        Assert.False(strawberryFace.enabled);
        Assert.Equal(new Vector3(-25, 0), At("Set_4"));
        Assert.Equal("towel_folded3", towel.tag);
        Assert.True(shower3.enabled);

        Make.Touch(Make.Object<Shower_Trigger>("collider_s3", typeof(BoxCollider)), one.strawberry_Maske);
        Host.Play(1.9f);
        Assert.False(slices[0] || slices[1]);
        one.strawberry_Maske.SendMessage("End_Strawberry_Mask");
        Assert.False(one.strawberry_Maske.activeSelf);
        Assert.True(towel.shouldDrag);
    }

    [Fact]
    public void Tweezer_plucks_fifteen_hairs_then_completes_the_scene()
    {
        var one = One("scream", "comp_part", "stardd");
        var tip = Tool<Trigger>("tweezer_open", "t_collider");
        var hairs = Make.Children(new GameObject("hairs"), 15, "hair", typeof(BoxCollider));
        foreach (var hair in hairs.Take(14))
        {
            Make.Touch(tip, hair);
        }
        Host.Play(1);
        Assert.NotNull(hairs[0].GetComponent<Rigidbody>());
        Assert.False(one.Next.activeSelf);
        Make.Touch(tip, hairs[14]);
        Host.Play(0.6f);
        Assert.True(one.Next.activeSelf);
        Assert.Null(tip.transform.parent.GetComponent<Drag>());
        Assert.True(GameObject.Find("stardd").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(hairs[0]);
        Host.Play(3);
        Assert.DoesNotContain(hairs, hair => hair);
    }

    [Fact]
    public void Next_loads_Scene2_and_Escape_goes_back()
    {
        var one = One();
        Make.Button(one.Next, one, "Next_Button");
        one.Next.SetActive(true);
        one.Next.SendMessage("OnMouseUp");
        Host.Frame(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        One();
        Make.Escape();
        Assert.Equal(0, Application.loadedLevel);
    }
}
