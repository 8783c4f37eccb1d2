using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneThreeTests
{
    // Scene3 with SceneThree and what its fields hold, "grid", and the sounds and effects it plays.
    static SceneThree Three()
    {
        SceneThree three = null;
        Make.Open(3, () =>
        {
            Make.Sounds("taske", "taske_particles", "well_done", "comp_part", "stardd");
            new GameObject("grid");
            three = Make.Object<SceneThree>("character");
            three.Scrolls = Enumerable.Range(0, 6).Select(i => new GameObject("list")).ToArray();
            three.breslate_Sprites = three.Crown_Sprites = three.Dress_Sprites = three.Earing_Sprites =
                three.Bag_Sprites = three.Shoes_Sprites = three.Neckless_Sprites = new[] { new Sprite(), new Sprite() };
            var parts = Enumerable.Range(0, 7).Select(i => Make.Object<SpriteRenderer>("part")).ToArray();
            (three.breslate, three.crown, three.dress, three.earing, three.bag, three.shoes, three.neckless) =
                (parts[0], parts[1], parts[2], parts[3], parts[4], parts[5], parts[6]);
            var effects = Enumerable.Range(0, 6).Select(i => Make.Object<ParticleSystem>("effect")).ToArray();
            (three.p1, three.p2, three.p3, three.p4, three.p5, three.p6) = (effects[0], effects[1], effects[2], effects[3], effects[4], effects[5]);
            three.Buttons_Animation = new GameObject("buttons animation");
            three.Next = new GameObject("Next");
            three.Final_Buttons = new GameObject("final buttons");
            three.Ads_Call = new GameObject("ads");
            foreach (var hidden in three.Scrolls.Skip(1).Append(three.Buttons_Animation).Append(three.Next).Append(three.Final_Buttons).Append(three.Ads_Call))
            {
                hidden.SetActive(false);
            }
        });
        return three;
    }

    [Fact]
    public void Lists_zoom_the_character_and_picks_dress_it()
    {
        var three = Three();
        Host.Play(0.9f);
        Assert.False(three.Buttons_Animation.activeSelf);
        Host.Play(0.2f);
        Assert.True(three.Buttons_Animation.activeSelf);
        foreach (var (list, zoom) in new[] { (1, true), (2, false), (3, true), (4, false), (0, true), (5, false) })
        {
            three.Select_Scroller(list);
            Host.Play(1.1f);
            Assert.True(three.Scrolls[list].activeSelf);
            Assert.Equal(1, three.Scrolls.Count(s => s.activeSelf));
            Assert.Equal(zoom ? new Vector3(1.442303f, 1.442303f) : new Vector3(1, 1), three.transform.localScale);
            Assert.Equal(zoom ? new Vector3(0, -1.4087f) : new Vector3(0, 0), three.transform.position);
        }

        three.Select_Breslate(1);
        three.Select_Neckless(1);
        Assert.False(Make.Playing("taske"));
        foreach (var pick in new Action<int>[] { three.Select_Crown, three.Select_Dress, three.Select_Earing, three.Select_Bag, three.Select_Shoes })
        {
            GameObject.Find("taske").GetComponent<AudioSource>().Stop();
            pick(1);
            Assert.True(Make.Playing("taske"));
        }
        Assert.All(new[] { three.breslate, three.crown, three.dress, three.earing, three.bag, three.shoes, three.neckless },
            part => Assert.Same(three.Crown_Sprites[1], part.sprite));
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
        Host.Play(1.1f);
        Assert.False(three.Next.activeSelf);
        three.Select_Shoes(0);
        Host.Frame(0.1f);
        Assert.True(three.Next.activeSelf);
        Assert.True(Make.Playing("well_done"));
        Assert.True(GameObject.Find("stardd").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(three.a || three.b || three.c || three.d || three.e || three.f);

        three.Next.SendMessage("OnMouseUp");
        Host.Play(1.1f);
        Assert.True(three.Final_Buttons.activeSelf);
        Assert.True(three.Ads_Call.activeSelf);
        Assert.False(three.Next.activeSelf || three.Buttons_Animation.activeSelf || three.Scrolls[2].activeSelf);
        Assert.Equal(new Vector3(0, 0.18f), three.transform.position);
        Assert.Equal(new Vector3(1.206569f, 1.206569f), three.transform.localScale);
        Assert.Equal(new Vector3(750, 0.18f), GameObject.Find("grid").transform.position);
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Make.Console(() => three.gameObject.SendMessage("Rate_Us")));
        foreach (var button in new[] { "Home", "Reply" })
        {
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
        Assert.Equal(4, Application.loadedLevel);
        Assert.Null(GameObject.Find("buttons"));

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
        Make.Open(level, () => new GameObject("scene", scene));
        Make.Escape();
        Assert.Equal(level - 1, Application.loadedLevel);
    }

    [Fact]
    public void AddMask_clones_DepthMask_only_strictly_inside_the_square_after_the_rate_call()
    {
        FinalScene final = null;
        Make.Open(3, () =>
        {
            new GameObject("DepthMask");
            final = Make.Object<FinalScene>("final");
        });
        GameManager.Instance.b_isRateCall = false;
        final.AddMask(1.5f, -1.9f);
        GameManager.Instance.b_isRateCall = true;
        final.AddMask(2, 0);
        final.AddMask(-2, 0);
        final.AddMask(0, 2);
        final.AddMask(0, -2);
        Assert.Null(GameObject.Find("DepthMask(Clone)"));
        final.AddMask(1.5f, -1.9f);
        Assert.Equal(new Vector3(1.5f, -1.9f), GameObject.Find("DepthMask(Clone)").transform.position);
    }
}
