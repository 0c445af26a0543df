/*
 * Keeps one SoundManager alive across scenes, reached through the static instance, with one source
 * for music and one for effects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource sfxSource;
    public AudioSource musicSource;

    public static SoundManager instance = null;

    //Used to randomize Sfx
    public float minPitchRange = 0.95f;
    public float maxPitchRange = 1.05f;

    void Awake()
    {
        // The first copy to wake becomes the instance, and any later copy destroys its own object.
        if ( instance == null)
        {
            instance = this;
        }
        else if ( instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void PlaySingle(AudioClip clip)
    {
        sfxSource.clip = clip;
        sfxSource.PlayOneShot(sfxSource.clip);
    }


    //Choose from an array of Sfx
    public void RandomizeSfx(params AudioClip[] clips)
    {
        // The integer Range excludes its upper bound, so the index runs from 0 to Length-1; an
        // empty call has no clip to index.
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        float randomPitch = UnityEngine.Random.Range(minPitchRange, maxPitchRange);
        // The random pitch stays on sfxSource, so later PlaySingle sounds use it too.
        sfxSource.pitch = randomPitch;
        sfxSource.clip = clips[randomIndex];
        sfxSource.PlayOneShot(sfxSource.clip);
    }

}
