/*
 * While a Player-tagged collider stays inside, sets its kill flag and Dead animation on every
 * physics step; Player.Bekilled handles the rest.
 */
using UnityEngine;

public class Hazard : MonoBehaviour {

    void OnTriggerStay2D(Collider2D shouldBePlayer)
    {
        if(shouldBePlayer.tag == "Player")
        {
            shouldBePlayer.GetComponent<Player>().beKilled = true;
            shouldBePlayer.GetComponentInChildren<Animator>().SetBool("Dead", true);                    
        }
    }


    void Start () { }
	// Update is called once per frame
	void Update () {
	
	}
}
