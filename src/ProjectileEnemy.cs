using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Fires a projectile to the right every firingDelay seconds.
/// </summary>
public class ProjectileEnemy : MonoBehaviour {

    
    public GameObject projectile;
    private Rigidbody2D rgd;
    public float projectileSpeed;
    public AudioClip fireSound;
    private float timerStart;

    public float firingDelay = 1f;

    // Use this for initialization
    void Awake ()
    {        
    }
	void Start () {
        timerStart = Time.time;
    }
	
	// Update is called once per frame
	void Update () {
        
        if (Time.time - timerStart > firingDelay)
        {// Lets wait for a delay

            // Time is measured from the last shot rather than being accumulated, so small
            // overshoots are dropped.
            timerStart = Time.time; // Restart count  down

            // Generate a projectile
            GameObject p = (GameObject)Instantiate(projectile);
            // The projectile is spawned with no parent, at this object's world position.
            p.transform.position = this.transform.position;

            // Makes some noise
            SoundManager.instance.PlaySingle(fireSound);

            // Move the bullet
            rgd = p.GetComponent<Rigidbody2D>();
            // A negative projectileSpeed fires to the left; the projectile prefab needs a
            // Rigidbody2D.
            rgd.velocity = new Vector3(projectileSpeed, 0, 0);
        }
    }
}
