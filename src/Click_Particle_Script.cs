/*
 * Plays a particle burst and a sound at each left click, first moving this object to the clicked
 * world point. DontDestroyOnLoad in Start keeps the object alive, so it goes on reacting in later
 * scenes.
 */
using UnityEngine;

public class Click_Particle_Script : MonoBehaviour
{
    private float mousex;
    private float mousey;
    private Vector2 mouseposition;

    // Use this for initialization
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {                         
            mousex = Input.mousePosition.x;
            mousey = Input.mousePosition.y;
            // The Vector2 gives a screen z of 0.
            mouseposition = Camera.main.ScreenToWorldPoint(new Vector2(mousex , mousey));
            gameObject.transform.localPosition = new Vector2(mouseposition.x, mouseposition.y);
            gameObject.GetComponent<ParticleSystem>().Play();
           gameObject.GetComponent<AudioSource>().Play();
        }
    }
}
