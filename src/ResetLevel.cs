using UnityEngine;

public class ResetLevel : MonoBehaviour {

	
    public void Reset()
    {
        // Reloads the currently loaded scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
    }
}
