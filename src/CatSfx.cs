/*
 * Plays the angry clip once on its audio source when asked.
 */
using UnityEngine;

public class CatSfx : MonoBehaviour {
    public AudioSource sfxSource;
    public AudioClip angrySfx;

    public void AngryMeow() => sfxSource.PlayOneShot(angrySfx);
}
