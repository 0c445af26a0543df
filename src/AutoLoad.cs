using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On its first frame, immediately loads SceneToLoad.
/// </summary>
public class AutoLoad : MonoBehaviour {
    public string SceneToLoad;

	// Use this for initialization
	void Start () {
        SceneManager.LoadScene(SceneToLoad);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
