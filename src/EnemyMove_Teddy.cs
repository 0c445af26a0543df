using UnityEngine;



/// <summary>
/// Walks left or right toward the player's x position, keeping its vertical velocity.
/// </summary>
public class EnemyMove_Teddy : MonoBehaviour {
    public GameObject player;

    private enum facingState
    {
        right,
        left,
    }
    float playerPositionX;
    float judgeRightLeft;

    Rigidbody2D rgd;

    public float moveSpeed = 2;
    public bool facingRight = false;

    facingState FacingState;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.Find("Player");

        rgd = GetComponent<Rigidbody2D>();

        FacingState = facingState.left; 
    }
	
	// Update is called once per frame
	void Update ()
    {
        Judge();

        switch (FacingState)
        {
            case facingState.left:
                facingRight = false;
                // Only x is driven; y stays under physics so gravity keeps acting.
                rgd.velocity = new Vector2(-moveSpeed, rgd.velocity.y);
                break;
            case facingState.right:
                facingRight = true;
                rgd.velocity = new Vector2( moveSpeed , rgd.velocity.y);
                break;
                
        }

    }

    private void Judge()
    {
        // The player's x of this frame; a positive value means the player lies to the right, zero
        // counts as left.
        playerPositionX = player.transform.position.x;
        judgeRightLeft = playerPositionX - transform.position.x;

        if (judgeRightLeft > 0 )
        {
            FacingState = facingState.right;
        }else
        {
            FacingState = facingState.left;
        }
    }
}
