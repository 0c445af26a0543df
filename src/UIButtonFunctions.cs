using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Menu button helpers: a click sound plus scene loading and quitting.
/// </summary>
public class UIButtonFunctions : MonoBehaviour {

    public AudioClip OnClickSound;
    public Button Button;

    // Use this for initialization
    void Start () {
        // The public Button field is already the component; GetComponent returns that same
        // component.
        Button btn = Button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);     
    }

    void TaskOnClick()
    {
        // PlaySingle puts the click sound on the sfx source, so the music source keeps its clip and
        // plays on.
        SoundManager.instance.PlaySingle(OnClickSound);
    }
    // Update is called once per frame
    void Update () {
	
	}

    public void LoadScene(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public void QuitGame()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

}
