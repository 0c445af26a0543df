/*
 * When a collider tagged Player enters this trigger, records this object's x and y as that
 * player's respawn point.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class CheckPoint : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        if( other.gameObject.tag == "Player" )
        other.gameObject.GetComponent<Player>().SetLastCheckpointPosition(new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.y));
    }
}
