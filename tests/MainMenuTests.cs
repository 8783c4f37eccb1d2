/*
 * Checks the main menu. Each test rebuilds level 0 with a MainMenu whose fields Make.Script fills,
 * turns its intro animation off and wires a Play button to it. It then drives the menu with time
 * steps, button releases and messages.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    static MainMenu Menu()
    {
        MainMenu menu = null;
        Make.Open(0, () =>
        {
            menu = Make.Script<MainMenu>("MainMenu");
            menu.partAnimation.enabled = false;
            Make.Button(new GameObject("Play"), menu, "Play");
        });
        return menu;
    }

    [Fact]
    public void Music_starts_on_the_first_menu_load_only()
    {
        // A new run: the menu has not been loaded yet.
        typeof(MainMenu).GetField("bgFlag", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        // Only the first menu built after bgFlag is set starts bgS; a second build in the same run
        // leaves it silent.
        var first = Menu();
        Host.Frame(0.1f);
        Assert.True(first.bgS.isPlaying);
        var again = Menu();
        Host.Frame(0.1f);
        Assert.False(again.bgS.isPlaying);
    }

    [Fact]
    public void Intro_animation_is_enabled_after_one_and_a_half_seconds()
    {
        var menu = Menu();
        Host.Play(1.4f);
        Assert.False(menu.partAnimation.enabled);
        Host.Play(0.2f);
        Assert.True(menu.partAnimation.enabled);
    }

    [Fact]
    public void Play_button_loads_Scene1()
    {
        Menu();
        GameObject.Find("Play").SendMessage("OnMouseUp");
        Host.Frame(0.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Rate_Us_and_Privacy_open_their_links()
    {
        var menu = Menu();
        var output = Make.Console(() =>
        {
            // The two messages are expected to print their addresses, so the test reads the
            // captured console output.
            menu.gameObject.SendMessage("Rate_Us");
            menu.gameObject.SendMessage("Privacy");
        });
        Assert.Contains("https://play.google.com/store/apps/details?id=com.example.makeover.salon", output);
        Assert.Contains("https://studio.example/privacy-policy", output);
    }
}
