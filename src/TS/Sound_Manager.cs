/*
 * Static helpers that find scene objects by exact name with GameObject.Find and play or stop their
 * AudioSource or ParticleSystem. Nothing is cached, so each call searches the scene again. The
 * named object must be active and must carry the component; otherwise Find or GetComponent yields
 * null and the call throws.
 */
using UnityEngine;
namespace TS
{
    public class Sound_Manager : MonoBehaviour
    {

        /// <summary>
        /// audio is the name of a GameObject, not of a clip.
        /// </summary>
        public static void Play_Sound(string audio)
        {
            GameObject.Find(audio).GetComponent<AudioSource>().Play();
        }
        /// <summary>
        /// Stops the named source rather than playing it.
        /// </summary>
        public static void Play_Sound(string audio, int i)
        {
            GameObject.Find(audio).GetComponent<AudioSource>().Stop();
        }
        public static void Click2()
        {
            GameObject.Find("click2").GetComponent<AudioSource>().Play();
        }
        /// <summary>
        /// Plays the taske sound together with the taske_particles effect, and other helpers build
        /// on it.
        /// </summary>
        public static void Taske_Complete()
        {
            GameObject.Find("taske").GetComponent<AudioSource>().Play();
            GameObject.Find("taske_particles").GetComponent<ParticleSystem>().Play();
        }
        public static void Good_Job()
        {
            GameObject.Find("goodJob").GetComponent<AudioSource>().Play();
        }
        public static void Nice()
        {
            GameObject.Find("nice").GetComponent<AudioSource>().Play();
        }
        public static void Cartoon_Sound()
        {
            GameObject.Find("cartoon").GetComponent<AudioSource>().Play();
        }
        public static void Drop_Sound()
        {
            GameObject.Find("drop").GetComponent<AudioSource>().Play();
        }
        /// <summary>
        /// Reuses the taske sound, paired with the hit particles.
        /// </summary>
        public static void Hit()
        {
            GameObject.Find("taske").GetComponent<AudioSource>().Play();
            GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
        }
        /// <summary>
        /// Adds the comp_part and stardd particles to the taske sound and particles.
        /// </summary>
        public static void Scene_Complete()
        {
            Sound_Manager.Taske_Complete();
            GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();
            GameObject.Find("stardd").GetComponent<ParticleSystem>().Play();
        }
        /// <summary>
        /// Plays the Taske_Complete particles first, then the usual taske sound and particles.
        /// </summary>
        public static void Taske_Complete_Stars()
        {
            GameObject.Find("Taske_Complete").GetComponent<ParticleSystem>().Play();
            Sound_Manager.Taske_Complete();
        }
        public static void Particles_Play(string ob)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        public static void Well_Done()
        {
            GameObject.Find("well_done").GetComponent<AudioSource>().Play();
        }
        public static void Yeah()
        {
            GameObject.Find("Yeah").GetComponent<AudioSource>().Play();
        }
        /// <summary>
        /// Builds the name by concatenation: Click(2) looks up "click2", the same object that
        /// Click2 plays.
        /// </summary>
        public static void Click(int i)
        {
            GameObject.Find("click" + i).GetComponent<AudioSource>().Play();
        }
        public static void Iconic()
        {
            GameObject.Find("Icon_Click").GetComponent<AudioSource>().Play();
        }
        public static void Thank_You()
        {
            GameObject.Find("ThankYou").GetComponent<AudioSource>().Play();
        }
        public static void Drum_Sound()
        {
            GameObject.Find("drum_sound").GetComponent<AudioSource>().Play();
        }
    }
}
