/*
 * Walks through Scene1's treatment one tool at a time. Each test rebuilds the scene through One,
 * adds only the tools and targets its step touches, and delivers trigger contacts with Make.Touch
 * and Make.Contact. It then checks which next tool's Item_In_Spring became enabled, which Drag was
 * removed and where objects moved. Counts are tested at their edge: one short of the threshold
 * nothing advances, and the last item does. The names and tags given to objects match what the
 * scene code looks up.
 */
using UnityEngine;
using Xunit;

public class SceneOneTests
{
    // Scene1 with SceneOne's fields filled, "inid", the given sounds and the task-complete effects.
    static SceneOne One(params string[] sounds)
    {
        // Assigned inside the build callback, once Scene1 is open.
        SceneOne one = null;
        Make.Open(1, () =>
        {
            // Every build also gets the taske sound and effect, on top of the names passed in.
            Make.Sounds(sounds.Append("taske").Append("taske_particles").ToArray());
            new GameObject("inid", typeof(SpriteRenderer));
            one = Make.Script<SceneOne>("SceneOne");
            (one.lemon_Maske.name, one.strawberry_Maske.name) = ("lemon_mask", "strawberry_mask");
            // Both masks start with a disabled Animator and collider, so the scene's switching
            // them on shows, and carry Event_Call_MakeUp for their animation events.
            foreach (var mask in new[] { one.lemon_Maske, one.strawberry_Maske })
            {
                // A chained assignment: the BoxCollider's enabled is set to false, and that value
                // is also given to the Animator.
                mask.AddComponent<Animator>().enabled = mask.AddComponent<BoxCollider>().enabled = false;
                mask.AddComponent<Event_Call_MakeUp>();
            }
            // Make.Script creates GameObject fields inactive, so FaceWash_Drops is made active
            // here; bubble children go under it.
            one.FaceWash_Drops.AddComponent<Animator>();
            one.FaceWash_Drops.SetActive(true);
            // eyesClose starts off so that closing the eyes can be seen.
            one.eyesClose.enabled = false;
        });
        return one;
    }

    // The next tool, waiting for its Item_In_Spring to be enabled.
    static Item_In_Spring Spring(string name, params Type[] others)
    {
        // Disabled at creation; a test reads enabled as true to mean the scene has brought the
        // tool in.
        var spring = Make.Object<Item_In_Spring>(name, others);
        spring.enabled = false;
        return spring;
    }

    // A tool (its Drag) in its set, holding the child with the contact script T.
    static T Tool<T>(string tool, string child) where T : Component
    {
        // The child carries the contact script and a BoxCollider, its parent holds the Drag whose
        // removal shows the tool is finished, and a "set" object sits above that.
        var tip = Make.Object<T>(child, typeof(BoxCollider));
        tip.transform.parent = new GameObject(tool, typeof(Drag)).transform;
        tip.transform.parent.parent = new GameObject("set").transform;
        return tip;
    }

    // Faint items: the first touch half-shows them, the second counts them.
    static GameObject[] Faint(GameObject parent, int count, string tag)
    {
        // Each item starts fully transparent (alpha 0) with a collider, so the first touch has
        // something to show.
        var faint = Make.Children(parent, count, tag, typeof(SpriteRenderer), typeof(BoxCollider));
        foreach (var item in faint)
        {
            item.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        return faint;
    }

    static void Wipe(Component towel, int drops)
    {
        var faint = Faint(new GameObject("drops"), drops, "water_drop");
        // Every drop is touched twice, once to show it and once to count it, so n drops give 2n
        // contacts.
        Make.Touch(towel, faint.Concat(faint).ToArray());
    }

    [Fact]
    public void Start_resets_the_cucumber_count_and_raises_inid_after_one_and_a_half_seconds()
    {
        // A count of 1 left over must be reset to 0 when the scene starts.
        GameManager.Instance.cocumberCount = 1;
        One();
        // inid's sorting order stays 0 through 1.4 s and is 50 by 1.6 s.
        Host.Play(1.4f);
        Assert.Equal(0, GameManager.Instance.cocumberCount);
        Assert.Equal(0, Make.Find<SpriteRenderer>("inid").sortingOrder);
        Host.Play(0.2f);
        Assert.Equal(50, Make.Find<SpriteRenderer>("inid").sortingOrder);
    }

    [Fact]
    public void Face_wash_bottle_held_over_the_face_pours_and_its_drops_end_retires_it()
    {
        One("click2");
        // The sponge is found by name and moved into place when the bottle retires.
        new GameObject("sponge");
        var bottle = new GameObject("facewash_bottle", typeof(Drag), typeof(Animator), typeof(Event_Call_MakeUp));
        var face = Make.Object<Face_Collider>("face");
        (face.targetObject, face.targetAnime, face.capTransform) = (bottle, bottle.GetComponent<Animator>(), new GameObject("cap").transform);
        face.targetAnime.enabled = false;
        // The position the bottle must return to.
        GameManager.Instance.oldPosition = new Vector2(3, 1);
        // While the bottle stays over the face it pours: the animation is on, click2 plays and the
        // cap drops to y = -0.4; leaving undoes the animation and the cap.
        Make.Contact(face, "OnTriggerStay", bottle);
        Assert.True(face.targetAnime.enabled && Make.Playing("click2") && face.capTransform.localPosition.y == -0.4f);
        Make.Contact(face, "OnTriggerExit", bottle);
        Assert.False(face.targetAnime.enabled || face.capTransform.localPosition.y != 0);
        // The drops-end event retires the bottle: 1.1 s later its Drag is gone, it is back at (3,
        // 1) and the sponge stands at (-0.05, -2.45).
        bottle.SendMessage("Shampoo_Drops_End");
        Host.Play(1.1f);
        Assert.Null(bottle.GetComponent<Drag>());
        Assert.Equal(new Vector3(3, 1), bottle.transform.position);
        Assert.Equal(new Vector3(-0.05f, -2.45f), GameObject.Find("sponge").transform.position);
    }

    [Fact]
    public void Sponge_counts_each_bubble_on_its_second_touch_and_the_78th_brings_the_shower()
    {
        var one = One("Ketchup");
        var sponge = Make.Object<Trigger>("sponge", typeof(Drag));
        var shower = Spring("shower");
        var bubbles = Faint(one.FaceWash_Drops, 78, "shampoo_bubble");
        // The 78 first touches plus 77 second touches count 77 bubbles, one short, so the shower
        // stays disabled.
        Make.Touch(sponge, bubbles.Concat(bubbles.Take(77)).ToArray());
        Assert.False(shower.enabled);
        // The 78th second touch finishes: the shower comes in, the bubble colliders are on, the
        // sponge's Drag is removed and inid drops to -50.
        Make.Touch(sponge, bubbles[77]);
        Assert.True(shower.enabled && bubbles[0].GetComponent<BoxCollider>().enabled && !sponge.GetComponent<Drag>());
        Assert.Equal(-50, Make.Find<SpriteRenderer>("inid").sortingOrder);

        // The sponge on the face shows lipsSprites[0] and closes the eyes; taking it off shows
        // lipsSprites[3], the fourth of the four Make.Script supplied, and opens them.
        var face = Make.Object<New_Trigger>("face");
        Make.Touch(face, sponge.gameObject);
        Assert.True(one.lips.sprite == one.lipsSprites[0] && one.eyesClose.enabled);
        Make.Contact(face, "OnTriggerExit", sponge.gameObject);
        Assert.True(one.lips.sprite == one.lipsSprites[3] && !one.eyesClose.enabled);
    }

    [Fact]
    public void Shower_drops_the_bubbles_and_after_the_78th_brings_the_towel()
    {
        var one = One();
        var shower = new GameObject("shower", typeof(Drag));
        // The water effect and the head collider are children of the shower.
        Make.Object<ParticleSystem>("water").transform.parent = shower.transform;
        var head = Make.Object<Shower_Trigger>("collider_s1", typeof(BoxCollider));
        head.transform.parent = shower.transform;
        var towel = Spring("towel_folded");
        new GameObject("Set_1");
        // These bubbles have colliders but no sprites, and each is touched only once.
        var bubbles = Make.Children(one.FaceWash_Drops, 78, "shampoo_bubble", typeof(BoxCollider));
        // The position the shower must return to when it is done.
        GameManager.Instance.oldPosition = new Vector2(5, -2);
        // 77 touches, one short: after 2.1 s bubbles[0] is destroyed and Water_Drops shown, but
        // the shower keeps its Drag.
        Make.Touch(head, bubbles.Take(77).ToArray());
        Host.Play(2.1f);
        Assert.True(!bubbles[0] && one.Water_Drops.activeSelf && shower.GetComponent<Drag>());
        // The 78th finishes: 2.1 s later the Drag is gone and the shower is back at (5, -2) with
        // the towel not yet in; after 3 s more, Set_1 is at (-11, 0) and the towel is enabled.
        Make.Touch(head, bubbles[77]);
        Host.Play(2.1f);
        Assert.True(!shower.GetComponent<Drag>() && !towel.enabled);
        Assert.Equal(new Vector3(5, -2), shower.transform.position);
        Host.Play(3);
        Assert.Equal(new Vector3(-11, 0), GameObject.Find("Set_1").transform.position);
        Assert.True(towel.enabled);
    }

    [Fact]
    public void Towel_passes_end_on_the_tenth_drop_and_bring_the_next_tools()
    {
        var one = One("drag_towel");
        var towel = Make.Object<Trigger>("towel_folded", typeof(Drag));
        // The tag marks the towel's pass; a finished pass moves it on to the next one.
        towel.tag = "towel_folded1";
        var (bowl, steamer, tweezer) = (Spring("lemon_bowl"), Spring("steamer"), Spring("tweezer_open"));
        // Nine drops, one short of ten, leave the lemon mask hidden; one more completes the pass,
        // so the count carries across Wipe calls.
        Wipe(towel, 9);
        Assert.False(one.lemon_Maske.activeSelf);
        Wipe(towel, 1);
        Host.Play(0.5f);
        Assert.True(one.lemon_Maske.activeSelf && one.lemon_Maske.GetComponent<BoxCollider>().enabled && bowl.enabled && towel.tag == "towel_folded2");
        // Second pass: ten new drops bring the steamer and park the towel at (-9, -2.27).
        Wipe(towel, 10);
        Host.Play(0.5f);
        Assert.True(steamer.enabled);
        Assert.Equal(new Vector3(-9, -2.27f), towel.transform.position);
        // The third pass is entered by setting the tag directly; its ten drops bring the tweezer
        // and park the towel at (-10, -2.27).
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
        var lemonFace = Make.Object<SpriteRenderer>("face_lemon");
        var shower2 = Spring("shower2", typeof(Drag));
        var towel = Make.Object<Drag>("towel_folded");
        var drop = Faint(one.Water_Drops, 1, "water_drop")[0];
        one.lemon_Maske.SetActive(true);
        // 73 SpriteMask tiles: 72 touches leave face_lemon showing, and the 73rd hides it, removes
        // the brush's Drag and brings shower2.
        var tiles = Make.Children(one.lemon_Maske, 73, "masked_object", typeof(SpriteMask), typeof(BoxCollider));
        Make.Touch(point, tiles.Take(72).ToArray());
        Assert.True(lemonFace.enabled);
        Make.Touch(point, tiles[72]);
        Assert.True(!lemonFace.enabled && !point.transform.parent.GetComponent<Drag>() && shower2.enabled);

        // Rinse: the shower head touching the mask starts its Animator, and End_Lemon_Mask hides
        // the mask, removes shower2's Drag, lets the towel drag again and shows the water drop at
        // alpha 1.
        Make.Touch(Make.Object<Shower_Trigger>("collider_s2", typeof(BoxCollider)), one.lemon_Maske);
        Assert.True(one.lemon_Maske.GetComponent<Animator>().enabled);
        one.lemon_Maske.SendMessage("End_Lemon_Mask");
        Assert.True(!one.lemon_Maske.activeSelf && !shower2.GetComponent<Drag>() && towel.shouldDrag);
        Assert.Equal(1, drop.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void Steamer_steams_for_four_seconds_then_brings_the_pimple_popper_once()
    {
        var one = One("steams");
        // The steamer is a button sending Steamer to SceneOne.
        var steamer = Make.Button(new GameObject("steamer"), one, "Steamer");
        var popper = Spring("pimple_popper");
        // The first press closes the eyes and starts the steam.
        steamer.gameObject.SendMessage("OnMouseUp");
        Assert.True(one.eyesClose.enabled && one.steamPS.isPlaying);
        // At 3.9 s the popper is still waiting; by 4.1 s it is in, the steam bubbles show and the
        // steam has stopped.
        Host.Play(3.9f);
        Assert.False(popper.enabled);
        Host.Play(0.2f);
        Assert.True(popper.enabled && one.Steam_Bubbles.activeSelf && !one.steamPS.isPlaying);
        // A second press only opens the eyes, with the steam still off.
        steamer.gameObject.SendMessage("OnMouseUp");
        Assert.False(one.eyesClose.enabled || one.steamPS.isPlaying);
    }

    [Fact]
    public void Pimple_popper_pops_eight_pimples_then_brings_the_tray()
    {
        var one = One("scream");
        var tip = Tool<Trigger>("pimple_popper", "pimple_collider");
        var tray = Spring("tray");
        new GameObject("Set_3");
        var pimples = Make.Children(new GameObject("pimples"), 8, "pinple", typeof(BoxCollider));
        // Seven of eight: each touch shows lipsSprites[2], closes the eyes and destroys that
        // pimple; 0.6 s later the lips show lipsSprites[1] and the tray is still waiting.
        Make.Touch(tip, pimples.Take(7).ToArray());
        Assert.True(one.lips.sprite == one.lipsSprites[2] && one.eyesClose.enabled && !pimples[0]);
        Host.Play(0.6f);
        Assert.True(one.lips.sprite == one.lipsSprites[1] && !tray.enabled);
        // The eighth: after 1.5 s the tray is in, the popper's Drag is removed and Set_3 is at
        // (-25, 0).
        Make.Touch(tip, pimples[7]);
        Host.Play(1.5f);
        Assert.True(tray.enabled && !tip.transform.parent.GetComponent<Drag>());
        Assert.Equal(new Vector3(-25, 0), GameObject.Find("Set_3").transform.position);
    }

    [Fact]
    public void Two_cucumbers_on_their_eyes_bring_the_strawberry_mask_and_a_miss_goes_back()
    {
        var one = One();
        var bowl = Spring("strawberry_bowl");
        // Each slice's target sits over an eye at (x, 1), and the slice starts below it at (x,
        // -3).
        var slices = new[] { Slice("cucmber_tray1", -1), Slice("cucmber_tray2", 1) };
        Host.Frame(0.1f);
        // Dropped off target at (3, 3), the slice returns to (-1, -3); dropped on its target at
        // (-1, 1), it stays.
        Make.Drag(slices[0], 3, 3);
        Assert.Equal(new Vector3(-1, -3), slices[0].transform.position);
        Make.Drag(slices[0], -1, 1);
        Assert.Equal(new Vector3(-1, 1), slices[0].transform.position);
        Assert.False(bowl.enabled);
        // Only the second cucumber in place closes the eyes, brings the strawberry bowl and shows
        // the strawberry mask.
        Make.Drag(slices[1], 1, 1);
        Assert.True(one.eyesClose.enabled && bowl.enabled && one.strawberry_Maske.activeSelf);
    }

    static DragForMixing Slice(string name, float x)
    {
        var slice = Make.Script<DragForMixing>(name);
        slice.tag = "cocumber";
        // targetPosition is the target renderer's own transform, so the slice is expected to
        // settle exactly at (x, 1).
        slice.targetRenderer.transform.position = new Vector2(x, 1);
        slice.targetPosition = slice.targetRenderer.transform;
        slice.transform.position = new Vector2(x, -3);
        return slice;
    }

    [Fact]
    public void Strawberry_mask_needs_276_tiles_then_rinsing_drops_the_cucumbers_and_hides_the_mask()
    {
        var one = One("drag_towel");
        one.strawberry_Maske.SetActive(true);
        var point = Tool<Brush_Trigger>("brush", "point_strawberry");
        var strawberryFace = Make.Object<SpriteRenderer>("face_strawbery");
        new GameObject("Set_4");
        var towel = Make.Object<Drag>("towel_folded");
        var shower3 = Spring("shower3", typeof(Drag));
        // The cucumber slices on the tray, which the rinse must destroy.
        var slices = new[] { new GameObject("cucmber_tray1", typeof(SpriteRenderer)), new GameObject("cucmber_tray2", typeof(SpriteRenderer)) };
        // 276 tiles: 275 touches leave face_strawbery showing; 1.5 s after the 276th it is hidden,
        // shower3 is in, the towel is tagged for its third pass and Set_4 is at (-25, 0).
        var tiles = Make.Children(one.strawberry_Maske, 276, "masked_object", typeof(SpriteMask), typeof(BoxCollider));
        Make.Touch(point, tiles.Take(275).ToArray());
        Assert.True(strawberryFace.enabled);
        Make.Touch(point, tiles[275]);
        Host.Play(1.5f);
        Assert.True(!strawberryFace.enabled && shower3.enabled && towel.tag == "towel_folded3");
        Assert.Equal(new Vector3(-25, 0), GameObject.Find("Set_4").transform.position);

        // Rinse: 1.9 s after collider_s3 touches the mask both slices are destroyed, and
        // End_Strawberry_Mask hides the mask.
        Make.Touch(Make.Object<Shower_Trigger>("collider_s3", typeof(BoxCollider)), one.strawberry_Maske);
        Host.Play(1.9f);
        Assert.False(slices[0] || slices[1]);
        one.strawberry_Maske.SendMessage("End_Strawberry_Mask");
        Assert.False(one.strawberry_Maske.activeSelf);
    }

    [Fact]
    public void Tweezer_plucks_fifteen_hairs_then_completes_the_scene()
    {
        var one = One("scream", "comp_part", "stardd");
        var tip = Tool<Trigger>("tweezer_open", "t_collider");
        // 15 hairs: after 14 touches and 1 s, each plucked hair has a Rigidbody and Next is still
        // hidden.
        var hairs = Make.Children(new GameObject("hairs"), 15, "hair", typeof(BoxCollider));
        Make.Touch(tip, hairs.Take(14).ToArray());
        Host.Play(1);
        Assert.True(hairs[0].GetComponent<Rigidbody>() && !one.Next.activeSelf);
        // The 15th: 0.6 s later Next shows, stardd plays and the tweezer's Drag is gone with the
        // hairs still present; 3 s later every hair is destroyed.
        Make.Touch(tip, hairs[14]);
        Host.Play(0.6f);
        Assert.True(one.Next.activeSelf && Make.Find<ParticleSystem>("stardd").isPlaying && hairs[0] && !tip.transform.parent.GetComponent<Drag>());
        Host.Play(3);
        Assert.DoesNotContain(hairs, hair => hair);
    }

    [Fact]
    public void Next_loads_Scene2_and_Escape_goes_back()
    {
        var one = One();
        // Next becomes a button that sends Next_Button to SceneOne.
        Make.Button(one.Next, one, "Next_Button");
        one.Next.SetActive(true);
        one.Next.SendMessage("OnMouseUp");
        Host.Frame(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        // Scene1 is rebuilt, and holding Escape goes back to the main menu at level 0.
        One();
        Make.Escape();
        Assert.Equal(0, Application.loadedLevel);
    }
}
