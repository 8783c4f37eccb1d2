/*
 * Checks the scene-independent scripts one behaviour at a time. Each test opens a level through
 * Make.Open, builds only the objects a script looks for, drives it with SendMessage calls, mouse
 * positions and Host time steps, then asserts on transforms, enabled flags and playing sounds or
 * effects. Mouse positions are given in world units, and Make.Mouse turns them into screen pixels
 * at 100 per unit around (750, 500). Make.Drag performs a full press, drag and release from where
 * the item stands.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Sound = TS.Sound_Manager;

public class ComponentTests
{
    [Fact]
    public void Drag_holds_a_tool_and_springs_it_back_where_it_was_grabbed()
    {
        // Assigned inside the build callback so the tool exists once Make.Open has run it; the
        // later steps read it from here.
        Drag tool = null;
        Make.Open(1, () =>
        {
            // The "close eyes" sprite is found by name; the held tool is expected to show it and
            // the released tool to hide it.
            new GameObject("close eyes", typeof(SpriteRenderer));
            // The tool is marked as a tweezer and given a press sprite and its own particle
            // system, so each can be checked while it is held.
            tool = Make.Object<Drag>("tweezer", typeof(SpriteRenderer), typeof(PopUp), typeof(Animator), typeof(ParticleSystem), typeof(AudioSource));
            (tool.IsTweezer, tool.mouseDownSprite, tool.Particles) = (true, new Sprite(), tool.GetComponent<ParticleSystem>());
            // Start position (2, 1), which the tool must spring back to after release.
            tool.transform.position = new Vector2(2, 1);
        });
        // Counters for the two events: ActionDownEvent must fire on the press, and ActionUpEvent
        // only once the trip home ends.
        int downs = 0, ups = 0;
        tool.ActionDownEvent += () => downs++;
        tool.ActionUpEvent += () => ups++;
        var (go, animator, closeEyes) = (tool.gameObject, tool.GetComponent<Animator>(), Make.Find<SpriteRenderer>("close eyes"));
        Host.Frame(0.1f);
        // Grabbed half a unit right of its centre: world (2.5, 1) is pixel (1000, 600).
        Make.Mouse(2.5f, 1);
        go.SendMessage("OnMouseDown");
        Make.Mouse(0, 0);
        go.SendMessage("OnMouseDrag");
        // The press records the position before the drag in GameManager.Instance.oldPosition.
        Assert.Equal(new Vector2(2, 1), GameManager.Instance.oldPosition);
        Assert.Same(tool.mouseDownSprite, tool.GetComponent<SpriteRenderer>().sprite);
        // While the tool is held, the particles, the sound named after the tool, its Animator and
        // the eye sprite are on, one down event has fired, and PopUp is off.
        Assert.True(tool.Particles.isPlaying && Make.Playing("tweezer") && animator.enabled && closeEyes.enabled && downs == 1 && !tool.GetComponent<PopUp>().enabled);
        // The grab offset is kept: the mouse moved to x = 0, minus the 0.5 offset, gives -0.5
        // rather than 0.
        Assert.Equal(-0.5f, tool.transform.position.x, 3);
        // Release undoes the held state at once and turns PopUp back on, but the up event waits
        // for the trip home.
        go.SendMessage("OnMouseUp");
        Assert.False(tool.Particles.isPlaying || animator.enabled || closeEyes.enabled);
        Assert.True(tool.GetComponent<PopUp>().enabled);
        // At 0.25 s the tool is still returning; by 0.35 s ActionUpEvent has fired exactly once
        // and the tool is back at (2, 1).
        Host.Play(0.25f);
        Assert.Equal(0, ups);
        Host.Play(0.1f);
        Assert.Equal(1, ups);
        Assert.Equal(new Vector3(2, 1), tool.transform.position);
        // Pressed again and then destroyed while held: the destroy must clear the held sprite and
        // stop the particles.
        go.SendMessage("OnMouseDown");
        UnityEngine.Object.Destroy(tool);
        Assert.Null(tool.GetComponent<SpriteRenderer>().sprite);
        Assert.False(tool.Particles.isPlaying);

        // Two tools with none of the optional parts, for the limited and the no-drag cases.
        var shower = Make.Object<Drag>("shower");
        var towel = Make.Object<Drag>("towel");
        Host.Frame(0.1f);
        // With shouldDrag off, a drag towards (3, 3) must leave the towel at the origin it started
        // from, even after 0.4 s.
        towel.shouldDrag = false;
        // Dragged towards (8, 0), the shower is expected to end at (6.26, -1.02) instead.
        Make.Drag(shower, 8, 0);
        Assert.Equal(new Vector3(6.26f, -1.02f), shower.transform.position);
        Make.Drag(towel, 3, 3);
        Host.Play(0.4f);
        Assert.Equal(Vector3.zero, towel.transform.position);
    }

    [Fact]
    public void Drag_Generic_clamps_to_its_range_snaps_onto_its_target_and_flies_to_Scene5()
    {
        // Level index 4 is Scene4 in the level list that Make.Open installs.
        Make.Open(4, null);
        var item = Make.Object<Drag_Generic>("item");
        (item.min_x, item.max_x, item.min_y, item.max_y, item.targetObject) = (-2, 2, -2, 2, Make.Children(new GameObject("base"), 1, "target")[0]);
        // The target is a child of base, so moving base to (1, 1) puts the snap point there.
        item.targetObject.transform.parent.position = new Vector2(1, 1);
        // Each axis clamps to its limit: x = min(5, 2) = 2 and y = max(-5, -2) = -2.
        Make.Drag(item, 5, -5);
        Assert.Equal(new Vector3(2, -2), item.transform.localPosition);
        // Released 0.05 away on each axis, the item snaps onto the target at (1, 1) and must no
        // longer have a BoxCollider.
        Make.Drag(item, 1.05f, 0.95f);
        Assert.Equal(new Vector3(1, 1), item.transform.position);
        Assert.Null(item.gameObject.GetComponent<BoxCollider>());
        // Now_Fly on another Drag_Generic must load Scene5, index 5, within one frame.
        Make.Object<Drag_Generic>("plane").gameObject.SendMessage("Now_Fly");
        Host.Frame(0.1f);
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void Drag1_runs_the_target_animation_only_inside_the_target()
    {
        Make.Open(4, null);
        var item = Make.Object<Drag1>("item");
        // The target sprite sits at the origin, and its Animator starts disabled so that turning
        // it on shows.
        item.targetRenderer = Make.Object<SpriteRenderer>("target", typeof(Animator));
        item.targetAnimation = item.targetRenderer.GetComponent<Animator>();
        item.targetAnimation.enabled = false;
        // Dropped at (0.2, 0.2), inside the target, the item stays and the animation turns on;
        // dropped at (2, 0), outside, it turns off again.
        Make.Drag(item, 0.2f, 0.2f);
        Assert.Equal(0.2f, item.transform.position.x, 3);
        Assert.True(item.targetAnimation.enabled);
        Make.Drag(item, 2, 0);
        Assert.False(item.targetAnimation.enabled);
    }

    [Fact]
    public void DragForMixing_runs_its_fix_sequence_on_target_and_a_special_flavour_only_snaps_and_turns()
    {
        DragForMixing item = null;
        Make.Open(4, () =>
        {
            // Make.Script fills every unset public reference: GameObject fields such as indication
            // and NextToCome become inactive objects, and the particle, animator, sound and
            // Transform fields get fresh objects at the origin.
            item = Make.Script<DragForMixing>("item");
            (item.waitAfterFix, item.waitForIndication) = (1, 0.5f);
            item.objectAnimation.enabled = item.layerBowlAnimation.enabled = false;
            // With waitForIndication 0.5, the hint is still hidden at 0.4 s and shown by 0.6 s.
            item.transform.position = new Vector2(3, -3);
            item.endPosition.position = new Vector2(5, 5);
        });
        Host.Play(0.4f);
        Assert.False(item.indication.activeSelf);
        Host.Play(0.2f);
        Assert.True(item.indication.activeSelf);
        // Dropped at the origin, where the fresh target objects stand, the item counts as placed
        // and the hint hides.
        Make.Drag(item, 0, 0);
        Assert.False(item.indication.activeSelf);
        // One frame later the fix sequence runs: particles, both animators and the layer sound.
        Host.Frame(0.1f);
        Assert.True(item.objectParticles.isPlaying && item.objectAnimation.enabled && item.layerBowlAnimation.enabled && item.soundLayer.isPlaying);
        // After waitAfterFix (1 s, checked at 1.1 s) the sequence stops and the completion effect
        // and sound start, while NextToCome stays hidden.
        Host.Play(1.1f);
        Assert.False(item.objectParticles.isPlaying || item.objectAnimation.enabled || item.soundLayer.isPlaying || item.NextToCome.activeSelf);
        Assert.True(item.onCompleteParticle.isPlaying && item.soundOnCompletion.isPlaying);
        // One more second moves the item to endPosition (5, 5) and shows NextToCome.
        Host.Play(1);
        Assert.Equal(new Vector3(5, 5), item.transform.position);
        Assert.True(item.NextToCome.activeSelf);

        var flavour = Make.Script<DragForMixing>("flavour");
        (flavour.tag, flavour.IsSpecail, flavour.waitForFix) = ("Flavour", true, 0.5f);
        // A special flavour skips that sequence and only turns to this 30-degree z rotation.
        flavour.targetRotation.eulerAngles = new Vector3(0, 0, 30);
        flavour.transform.position = new Vector2(3, 3);
        Host.Frame(0.1f);
        Make.Drag(flavour, 0, 0);
        // With waitForFix 0.5 passed by 0.7 s, the flavour sits at the origin at 30 degrees, its
        // collider on and its DragForMixing removed, with no particles played.
        Host.Play(0.7f);
        Assert.Equal(new Vector3(0, 0, 30), flavour.transform.eulerAngles);
        Assert.Equal(Vector3.zero, flavour.transform.position);
        Assert.True(flavour.GetComponent<BoxCollider>().enabled && !flavour.gameObject.GetComponent<DragForMixing>() && !flavour.objectParticles.isPlaying);
    }

    [Fact]
    public void Spawner_copies_DPM_under_each_click_only_where_no_collider_is()
    {
        // test is the spawner script; DPM is the object it copies.
        Make.Open(4, () => Make.Object<test>("spawner").DPM = new GameObject("DPM"));
        // Both flags are set, so the button counts as held and as just pressed.
        Host.mouseHeld = Host.mouseDown = true;
        Make.Mouse(0, 0);
        Host.Frame(0.1f);
        Make.Mouse(3, 2);
        Host.Frame(0.1f);
        // No clone may exist after the press at the origin and the held frame at (3, 2).
        Assert.Null(GameObject.Find("DPM(Clone)"));
        // A fresh press at (3, 2) places a copy at x = 3.
        Host.mouseDown = true;
        Host.Frame(0.1f);
        Assert.Equal(3, GameObject.Find("DPM(Clone)").transform.position.x, 3);
    }

    [Fact]
    public void Click_effect_moves_to_each_click_and_it_and_the_music_outlive_level_loads()
    {
        Make.Open(0, () =>
        {
            // The click object carries both the particle effect and the sound played on each
            // click.
            Make.Object<Click_Particle_Script>("click", typeof(ParticleSystem), typeof(AudioSource));
            new GameObject("music", typeof(BgSoundScript));
        });
        // World (2, -1) is pixel (950, 400); the effect must move there, y = -1.
        Make.Mouse(2, -1);
        Host.mouseDown = true;
        Host.Frame(0.1f);
        Assert.Equal(-1, GameObject.Find("click").transform.localPosition.y, 3);
        Assert.True(Make.Find<ParticleSystem>("click").isPlaying && Make.Playing("click"));
        // After Scene1 loads, both the click object and the music object must still exist.
        Application.LoadLevel(1);
        Host.Frame(0.1f);
        Assert.True(GameObject.Find("click") && GameObject.Find("music"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Auto_scroller_scrolls_there_and_back(bool vertical)
    {
        ScrollRect list = null;
        // The mode flag decides whether the vertical or the horizontal normalized position is
        // read.
        Make.Open(0, () => (list = Make.Object<ScrollRect>("list")).gameObject.AddComponent<Auto_Scroller>().IsVerticle = vertical);
        Func<float> position = () => vertical ? list.verticalNormalizedPosition : list.horizontalNormalizedPosition;
        // Still 0 after 0.4 s, between 0.95 and 1 after 2 s, and back at 0 after 3.6 s.
        Host.Play(0.4f);
        Assert.Equal(0, position());
        Host.Play(1.6f);
        Assert.InRange(position(), 0.95f, 1);
        Host.Play(1.6f);
        Assert.Equal(0, position());
    }

    [Fact]
    public void PopUp_pulses_while_enabled_and_puts_the_scale_back_when_disabled()
    {
        PopUp pop = null;
        // xVal, yVal and speed are all 2.
        Make.Open(0, () => (pop = Make.Object<PopUp>("pop")).xVal = pop.yVal = pop.speed = 2);
        // The y scale is between 1.95 and 2 at 0.7 s, and the x scale is between 1.25 and 1.4 at
        // 1.2 s.
        Host.Play(0.7f);
        Assert.InRange(pop.transform.localScale.y, 1.95f, 2);
        Host.Play(0.5f);
        Assert.InRange(pop.transform.localScale.x, 1.25f, 1.4f);
        // Once disabled, the scale must be back to exactly one within 0.35 s.
        pop.enabled = false;
        Host.Play(0.35f);
        Assert.Equal(Vector3.one, pop.transform.localScale);
    }

    [Fact]
    public void Motion_helpers_turn_jump_spring_and_set_the_camera_ratio()
    {
        Jump_Object jump = null;
        Item_In_Spring spring = null;
        Make.Open(0, () =>
        {
            // Aspect starts at 1, so the change Set_Camer_Ratio makes to 1.5 is visible.
            Camera.main.aspect = 1;
            new GameObject("ratio", typeof(Set_Camer_Ratio));
            // At 90 degrees per second, 1.1 s gives a z angle of -99 (90 × 1.1 = 99).
            Make.Object<Rotate_Object>("turn").speed = 90;
            // Jump to (4, 0), height 2, over 1 s: y is between 1.9 and 2 at 0.5 s, and the object
            // lands exactly at (4, 0) by 1.1 s.
            jump = Make.Object<Jump_Object>("jump");
            (jump.usePosition, jump.position, jump.jump, jump.time) = (true, new Vector2(4, 0), 2, 1);
            // The spring is enabled later; it stays at the origin through its 0.5 s delay (checked
            // at 0.4 s) and reaches (0, 3) by 1.1 s.
            spring = Make.Object<Item_In_Spring>("spring");
            (spring.pos, spring.time, spring.delay, spring.enabled) = (new Vector3(0, 3), 0.5f, 0.5f, false);
        });
        Host.Play(0.5f);
        Assert.InRange(jump.transform.position.y, 1.9f, 2);
        Host.Play(0.6f);
        Assert.Equal(-99, GameObject.Find("turn").transform.eulerAngles.z, 0);
        Assert.Equal(new Vector3(4, 0), jump.transform.position);
        Assert.Equal(1.5f, Camera.main.aspect);
        spring.enabled = true;
        Host.Play(0.4f);
        Assert.Equal(Vector3.zero, spring.transform.position);
        Host.Play(0.7f);
        Assert.Equal(new Vector3(0, 3), spring.transform.position);
    }

    [Fact]
    public void Animation_events_stop_animators_the_mask_flag_follows_the_brush_and_the_ad_logs()
    {
        Make.Open(2, null);
        // Event_Call and Event_Call_MakeUp both receive the event messages sent to this object.
        var animator = Make.Object<Animator>("animated", typeof(Event_Call), typeof(Event_Call_MakeUp));
        animator.Play("pose");
        // Anime_Disable turns the Animator off, Anime_Rebined clears its state, and
        // Disable_Animation turns it off again after it is re-enabled.
        animator.gameObject.SendMessage("Anime_Disable");
        Assert.False(animator.enabled);
        animator.gameObject.SendMessage("Anime_Rebined");
        Assert.Null(animator.state);
        animator.enabled = true;
        animator.gameObject.SendMessage("Disable_Animation");
        Assert.False(animator.enabled);

        var mask = Make.Object<Check_Mask_OverLap>("mask");
        var brush = new GameObject("brush", typeof(BoxCollider)) { tag = "brush" };
        // The brush, known by its "brush" tag, sets GameManager.Instance.isMaskOverride when it
        // enters the mask and clears it when it leaves.
        Make.Touch(mask, brush);
        Assert.True(GameManager.Instance.isMaskOverride);
        Make.Contact(mask, "OnTriggerExit", brush);
        Assert.False(GameManager.Instance.isMaskOverride);
        // Clicking the ad object must write something to the console, which Make.Console captures.
        Assert.NotEmpty(Make.Console(() => new GameObject("ad", typeof(ShowIntersitial)).SendMessage("OnMouseDown")));
    }

    [Fact]
    public void Sound_helpers_play_the_sound_or_effect_of_their_name()
    {
        // Each name gets an AudioSource and a ParticleSystem, which the helpers find by name.
        Make.Open(0, () => Make.Sounds("click2", "cartoon", "drop", "Yeah", "Icon_Click", "ThankYou", "drum_sound", "taske", "taske_particles", "hit", "Taske_Complete", "comp_part", "stardd"));
        // Each helper is paired with the object whose sound it must start.
        foreach (var (play, name) in new (Action, string)[]
        {
            (Sound.Click2, "click2"), (Sound.Cartoon_Sound, "cartoon"), (Sound.Drop_Sound, "drop"), (Sound.Yeah, "Yeah"), (Sound.Iconic, "Icon_Click"),
            (Sound.Thank_You, "ThankYou"), (Sound.Drum_Sound, "drum_sound"),
        })
        {
            play();
            Assert.True(Make.Playing(name), name);
        }
        // With a second argument of 2, drop must not be playing right after the call.
        Sound.Play_Sound("drop", 2);
        Assert.False(Make.Playing("drop"));
        // The four calls must leave all five named effects playing, including taske_particles,
        // which none of them is given by name.
        Sound.Hit();
        Sound.Taske_Complete_Stars();
        Sound.Scene_Complete();
        Sound.Particles_Play("stardd");
        Assert.All(new[] { "hit", "Taske_Complete", "comp_part", "stardd", "taske_particles" }, name => Assert.True(Make.Find<ParticleSystem>(name).isPlaying, name));
    }
}
