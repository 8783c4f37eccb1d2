/*
 * Turns off this object's Animator; Anime_Rebined also calls Rebind on it after disabling.
 */
using UnityEngine;

public class Event_Call : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void Anime_Disable () {
        GetComponent<Animator>().enabled = false;
	}


    void Anime_Rebined()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<Animator>().Rebind();
    }
}
