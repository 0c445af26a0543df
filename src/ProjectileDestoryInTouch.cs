/*
 * Removes this projectile when it enters a trigger tagged wall or Ground, and logs the name of
 * what it hit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProjectileDestoryInTouch : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D shouldBeEverything)
    {
        if (shouldBeEverything.tag == "wall"|| shouldBeEverything.tag == "Ground")
        {
            Debug.Log(shouldBeEverything.name);
            Destroy(this.gameObject);
        }
    }

    void Start () {

    }
    void Update () {

    }
}
