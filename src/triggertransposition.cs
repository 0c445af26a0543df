/*
 * Mirrors a player who enters this trigger across the world's x axis by negating its y position,
 * leaving x and z unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class triggertransposition : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D shouldBePlayer) {
		if (shouldBePlayer.tag == "Player") {
			Vector3 temp = shouldBePlayer.transform.position;
			temp.y = temp.y * -1;
			shouldBePlayer.transform.position = temp;
		}

	}


	void Start () { }
	// Update is called once per frame
	void Update () {

	}
}
