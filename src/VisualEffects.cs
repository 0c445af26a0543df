using UnityEngine;

/// <summary>
/// Bobs this object vertically around floatOffset in local space.
/// </summary>
public class VisualEffects : MonoBehaviour {

    [Range(0.01f, 10f)]
    public float floatAmplitude = 1f;
    [Range(0.01f,10f)]
    public float floatOffset = 1f;
    [Range(0.01f,10f)]
    public float floatFrequency = 1f;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // x and z are forced to 0 in local space, so the object stays centred on its parent.
        transform.localPosition = new Vector3(0, floatOffset + (floatAmplitude * Mathf.Sin(floatFrequency * Time.time) ), 0);
	}
}
