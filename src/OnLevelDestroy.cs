/*
 * When this object is destroyed, stops the shared music and clears its clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class OnLevelDestroy : MonoBehaviour {

    void OnDestroy()
    {
        SoundManager.instance.musicSource.Stop();
        SoundManager.instance.musicSource.clip = null;
    }
}
