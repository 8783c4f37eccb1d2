/*
 * Starts the menu music once, enables partAnimation after 1.5 s, and offers actions that load a
 * scene or open external pages.
 */
using System.Collections;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public Animator partAnimation;
    public AudioSource bgS;
       

    /// <summary>
    /// Static, so it survives scene reloads and the music is started only by the first menu Start
    /// of the run.
    /// </summary>
    static bool bgFlag = true;
    // Use this for initialization
   IEnumerator Start()
    {
        if(bgFlag)
        {
            bgFlag = false;
            bgS.Play();
        }
		yield return new WaitForSeconds(1.5f);
		partAnimation.enabled = true;
    }
		
		
	// Update is called once per frame
	void Update ()
	{
	}

	void Play()
	{
		Application.LoadLevel("Scene1");
	}		

	void Rate_Us()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.makeover.salon");
	}

	void Privacy()
	{
		Application.OpenURL("https://studio.example/privacy-policy");
	}

}
