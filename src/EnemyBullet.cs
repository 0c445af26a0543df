/*
 * Kills a Player-tagged collider that enters this trigger by setting the kill flag and Dead
 * animation, then removes the bullet; touching a wall also removes it.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D shouldBePlayer)
    {
        if(shouldBePlayer.tag == "Player")
        {
            // The kill flag goes on the object found by the name Player, while the animation goes
            // on the collider that entered.
            GameObject player = GameObject.Find("Player");
            
            player.GetComponent<Player>().beKilled = true;
            shouldBePlayer.GetComponentInChildren<Animator>().SetBool("Dead", true);
            

            Destroy(this.gameObject);

            
        }

        if(shouldBePlayer.tag == "wall")
        {
            Destroy(this.gameObject);
        }
    }

    void Start() { }
	// Update is called once per frame
	void Update () {
	
	}
}
