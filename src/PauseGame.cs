/*
 * Toggles pause: pauseGame flips isPause, freezes or restores Time.timeScale, and shows or hides
 * the object named PauseBackground.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

    public bool isPause;
    private GameObject pauseBackground;
    // Use this for initialization
    void Awake () {      
        // Find only returns active objects, so the background must start active in the scene, and
        // Awake then hides it.
        pauseBackground = GameObject.Find("PauseBackground");
        pauseBackground.SetActive(false);
    }

    void Start() {
        isPause = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void pauseGame()
    {
        isPause = !isPause;
        if (isPause)
        {
            Time.timeScale = 0;
            pauseBackground.SetActive(true);
        }
        else
        {
            pauseBackground.SetActive(false);
            Time.timeScale = 1;
        }
    }
        
}
