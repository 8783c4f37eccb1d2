/*
 * Drives scene three's dress-up flow and the final and navigation scripts through the Make and
 * Host helpers, then asserts on the visible results. Three builds a fresh scene three for each
 * test. The tests cover opening a list (zoom and position), picking parts (sprite, sound and
 * effects), the Next button, and the final screen with its Rate_Us, Home and Reply handlers. They
 * also check Escape on levels four and five, and the rule that decides when AddMask clones
 * DepthMask.
 */
using UnityEngine;
using Xunit;

public class SceneThreeTests
{
    // Scene3 with SceneThree's fields filled, "grid", and the sounds and effects that it plays.
    static SceneThree Three()
    {
        SceneThree three = null;
        Make.Open(3, () =>
        {
            Make.Sounds("taske", "taske_particles", "well_done", "comp_part", "stardd");
            new GameObject("grid");
            three = Make.Script<SceneThree>("character");
            // Every part list shares one array, so a pick with index 1 from any list should put
            // Crown_Sprites[1] on its part, which is what the assertion at the end of the first
            // test checks.
            three.breslate_Sprites = three.Dress_Sprites = three.Earing_Sprites = three.Bag_Sprites = three.Shoes_Sprites = three.Neckless_Sprites = three.Crown_Sprites;
        });
        return three;
    }

    [Fact]
    public void Lists_zoom_the_character_and_picks_dress_it()
    {
        var three = Three();
        // The button panel is still hidden at 0.9 seconds and shown by 1.1 seconds, so it appears
        // between those two times.
        Host.Play(0.9f);
        Assert.False(three.Buttons_Animation.activeSelf);
        Host.Play(0.2f);
        Assert.True(three.Buttons_Animation.activeSelf);
        // Lists 1, 3 and 0 expect the zoomed scale and lowered y, while lists 2, 4 and 5 expect
        // scale 1 and y 0. Alternating them checks that the character zooms both in and out.
        foreach (var (list, zoom) in new[] { (1, 1.442303f), (2, 1), (3, 1.442303f), (4, 1), (0, 1.442303f), (5, 1) })
        {
            three.Select_Scroller(list);
            Host.Play(1.1f);
            // Exactly one scroller may be active, and it must be the one just chosen.
            Assert.Equal(new[] { list }, Enumerable.Range(0, 6).Where(i => three.Scrolls[i].activeSelf));
            Assert.Equal(new Vector3(zoom, zoom), three.transform.localScale);
            Assert.Equal(zoom == 1 ? 0 : -1.4087f, three.transform.position.y);
        }

        three.Select_Breslate(1);
        three.Select_Neckless(1);
        foreach (var pick in new Action<int>[] { three.Select_Crown, three.Select_Dress, three.Select_Earing, three.Select_Bag, three.Select_Shoes })
        {
            Assert.False(Make.Playing("taske"));
            pick(1);
            Assert.True(Make.Playing("taske"));
            // Stopping the sound makes the next pick's "not yet playing" check meaningful.
            Make.Find<AudioSource>("taske").Stop();
        }
        Assert.All(new[] { three.breslate, three.crown, three.dress, three.earing, three.bag, three.shoes, three.neckless },
            part => Assert.Same(three.Crown_Sprites[1], part.sprite));
        // After all seven picks, all six particle effects should be running.
        Assert.All(new[] { three.p1, three.p2, three.p3, three.p4, three.p5, three.p6 }, effect => Assert.True(effect.isPlaying));
    }

    [Fact]
    public void Six_picks_bring_Next_once_and_Next_shows_the_final_buttons()
    {
        var three = Three();
        Make.Button(three.Next, three, "Next_Button");
        three.Select_Scroller(2);
        foreach (var pick in new Action<int>[] { three.Select_Breslate, three.Select_Crown, three.Select_Dress, three.Select_Earing, three.Select_Bag, three.Select_Neckless })
        {
            pick(0);
        }
        // Six of the seven parts picked plus 1.1 seconds of play must still not show Next.
        Host.Play(1.1f);
        Assert.False(three.Next.activeSelf);
        three.Select_Shoes(0);
        Host.Frame(0.1f);
        Assert.True(three.Next.activeSelf && Make.Playing("well_done") && Make.Find<ParticleSystem>("stardd").isPlaying);
        // Showing Next clears the six flags, which keeps Next from being raised again.
        Assert.False(three.a || three.b || three.c || three.d || three.e || three.f);

        three.Next.SendMessage("OnMouseUp");
        Host.Play(1.1f);
        Assert.True(three.Final_Buttons.activeSelf && three.Ads_Call.activeSelf);
        Assert.False(three.Next.activeSelf || three.Buttons_Animation.activeSelf || three.Scrolls[2].activeSelf);
        Assert.Equal(new Vector3(0, 0.18f), three.transform.position);
        // Next moves the character and shifts the grid far to the right, both at the same height
        // of 0.18.
        Assert.Equal(new Vector3(750, 0.18f), GameObject.Find("grid").transform.position);
        // The console text captured while Rate_Us runs must start with the store's app-details
        // address.
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Make.Console(() => three.gameObject.SendMessage("Rate_Us")));
        foreach (var button in new[] { "Home", "Reply" })
        {
            // Each button gets its own fresh scene, because loading level 0 leaves scene three.
            Three().gameObject.SendMessage(button);
            Host.Frame(0.1f);
            Assert.Equal(0, Application.loadedLevel);
        }
    }

    [Fact]
    public void Home_goes_to_the_menu_and_Replay_reloads_the_level()
    {
        Make.Open(4, () => Make.Object<Home_Replay>("buttons"));
        GameObject.Find("buttons").SendMessage("Replay");
        Host.Frame(0.1f);
        // The "buttons" object is gone after Replay, which shows that level 4 was really loaded
        // again rather than left as it was.
        Assert.True(Application.loadedLevel == 4 && !GameObject.Find("buttons"));
        Make.Open(4, () => Make.Object<Home_Replay>("buttons"));
        GameObject.Find("buttons").SendMessage("Home");
        Host.Frame(0.1f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Theory]
    [InlineData(4, typeof(SceneFour))]
    [InlineData(5, typeof(SceneFive))]
    public void Escape_loads_the_previous_level(int level, Type scene)
    {
        // The scene script sits on an object kept across loads.
        Make.Open(level, () => GameObject.DontDestroyOnLoad(new GameObject("scene", scene)));
        Make.Escape();
        Assert.Equal(level - 1, Application.loadedLevel);
    }

    [Fact]
    public void AddMask_clones_DepthMask_only_strictly_inside_the_square_after_the_rate_call()
    {
        Make.Open(3, () => new GameObject("DepthMask"));
        var final = Make.Object<FinalScene>("final");
        GameManager.Instance.b_isRateCall = false;
        // With the rate call flag false, even a point inside the square creates no clone, as the
        // Null check further down confirms.
        final.AddMask(1.5f, -1.9f);
        GameManager.Instance.b_isRateCall = true;
        // Each of these points lies on an edge of the square, at 2 on one axis. The square
        // excludes its edges, so none of them creates a clone.
        final.AddMask(2, 0);
        final.AddMask(-2, 0);
        final.AddMask(0, 2);
        final.AddMask(0, -2);
        Assert.Null(GameObject.Find("DepthMask(Clone)"));
        final.AddMask(1.5f, -1.9f);
        // A point with |1.5| and |-1.9| both below 2 is inside, so the clone is placed exactly at
        // the given point.
        Assert.Equal(new Vector3(1.5f, -1.9f), GameObject.Find("DepthMask(Clone)").transform.position);
    }
}
