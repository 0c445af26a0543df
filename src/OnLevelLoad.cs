/*
 * On scene start, restores normal time scale, plays this level's music on the shared source, and
 * points gravity down again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class OnLevelLoad : MonoBehaviour {

    public AudioClip music;

    void Awake()
    {
        Time.timeScale = 1;
        SoundManager.instance.musicSource.clip = music;
        SoundManager.instance.musicSource.Play();
        if (Physics2D.gravity.y > 0)
        {
            Physics2D.gravity *= -1f;
        }

    }
}
