using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// When the player enters this trigger, stops the shared music and loads the scene named in
/// SceneToLoad.
/// </summary>
public class ChangeLevel1 : MonoBehaviour {

    public string SceneToLoad;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D shouldBePlayer)
    {
        if (shouldBePlayer.tag == "Player")
        {
            // Stopped first because the SoundManager persists across loads and its music would
            // otherwise keep playing.
            SoundManager.instance.musicSource.Stop();
            SceneManager.LoadScene(SceneToLoad);
        }
    }
}
