/*
 * Starts loading SceneToLoad in the background at once, but holds back the switch until
 * timeToWaitBeforeLoading seconds of scaled time have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadingSceneScript : MonoBehaviour {

    public float timeToWaitBeforeLoading;
    public string SceneToLoad;

    private float timeBeforeLoad;
    private AsyncOperation asyncOp;

	// Use this for initialization
	void Start () {
        asyncOp = SceneManager.LoadSceneAsync(SceneToLoad);
        // While activation is held, the load stops short of switching scenes; Update sets the flag
        // once the wait is over.
        asyncOp.allowSceneActivation = false;
        timeBeforeLoad = 0f;
    }
	
	// Update is called once per frame
	void Update () {
        timeBeforeLoad += Time.deltaTime;
        if (timeBeforeLoad >= timeToWaitBeforeLoading)
        {
            timeBeforeLoad = 0f;
            asyncOp.allowSceneActivation = true;
        }
            
	}
}
