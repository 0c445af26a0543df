using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Removes a projectile some time after it is spawned.
/// </summary>
public class DestroyProjectile : MonoBehaviour {

    private float timerStart;
    public float DestroyProjectileTime=2f;

    // Use this for initialization
    void Start () {
        timerStart = Time.time;
    }
	
	// Update is called once per frame
	void Update () {
        // After DestroyProjectileTime seconds (default 2), destruction is scheduled a further 5
        // seconds later, so the object lives about 7 seconds.
        if (Time.time - timerStart > DestroyProjectileTime) {
            Destroy(this.gameObject, 5f);
        }
    }
}
