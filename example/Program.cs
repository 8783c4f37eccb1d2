// Does the host's part that Unity would: gives the build list, builds the main menu as its scene holds
// it, plays it, clicks Play, and builds Scene1's SceneOne when that level loads.
using System;
using UnityEngine;

Host.levels = new[] { "MainMenu", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5" };
Host.scenes["Scene1"] = () =>
{
    new GameObject("inid", typeof(SpriteRenderer));
    new GameObject("SceneOne", typeof(SceneOne));
};

MainMenu menu = null;
GameObject play = null;
Host.Open(0, () =>
{
    new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
    menu = new GameObject("MainMenu", typeof(AudioSource), typeof(Animator)).AddComponent<MainMenu>();
    menu.bgS = menu.GetComponent<AudioSource>();
    menu.partAnimation = menu.GetComponent<Animator>();
    menu.partAnimation.enabled = false;
    var button = new GameObject("Play", typeof(BoxCollider)).AddComponent<tk2dButton>();
    button.targetObject = menu.gameObject;
    button.messageName = "Play";
    play = button.gameObject;
});

Host.Play(1.4f);
Console.WriteLine($"music playing: {menu.bgS.isPlaying}");
Console.WriteLine($"intro animation enabled at 1.4 s: {menu.partAnimation.enabled}");
Host.Play(0.6f);
Console.WriteLine($"intro animation enabled at 2 s: {menu.partAnimation.enabled}");

play.SendMessage("OnMouseUp");
Host.Frame(1f / 60);
Console.WriteLine($"level loaded: {Host.levels[Application.loadedLevel]} (index {Application.loadedLevel})");
Host.Play(2);
Console.WriteLine($"inid's sorting order: {GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder}");
