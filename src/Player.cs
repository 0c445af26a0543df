/*
 * Drives the player character. Each frame, Update reads touch and keyboard input into
 * joystickPosition and a pending gravity toggle, and applies that toggle. It then sets the
 * horizontal velocity from the joystick, turns the sprite to face the motion and runs the death
 * timer. LateUpdate eases the camera toward the player and pushes it back inside the WorldBounds
 * box. Other scripts kill the player by setting beKilled. Bekilled then hides the sprite and plays
 * smoke, and after deathDelaySeconds it respawns the player at the last checkpoint with gravity
 * pointing down.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public float movementSpeed;
    public Vector3 teleportDestination;
    public Vector2 lastCheckPointPositionPassed;
    /// <summary>
    /// Set true by hazards and bullets, read by Bekilled every frame, and cleared only by
    /// ResetPlayer.
    /// </summary>
    public bool beKilled;
    public AudioClip gravityChangeSound;
    public AudioClip deathSound;
    /// <summary>
    /// Seconds the player stays dead before respawning, counted in scaled time.
    /// </summary>
    public float deathDelaySeconds; 

    private Rigidbody2D rgd;
    private Camera mainCamera;
    /// <summary>
    /// A pending gravity flip: input toggles it and Update applies it in the same frame, so two
    /// toggles in one frame cancel out.
    /// </summary>
    private bool gravityChanged;
    private Animator playerAnim;
    private ParticleSystem smokePuff;
    private ParticleSystem.EmissionModule smokePuffEmitter;
    private SpriteRenderer sprite;
    /// <summary>
    /// Kept in step with the sign of the x scale by horizontalFlip, which is the only place it
    /// changes after Awake.
    /// </summary>
    private bool facingRight;
    private GameObject levelBounds;
    private float timeSinceDeathSeconds;
    private PauseGame pauseGameScriptRef;
    private bool isPaused;
    private GameObject joystickThumbRef, joystickPadRef;

    public float inertiaScale = 0.1f;           //  For this game, it acts like a force applied over seconds
    /// <summary>
    /// -Vector2.one marks that no touch is being handled.
    /// </summary>
    private Vector2 touchOrigin = -Vector2.one;
    /// <summary>
    /// Start point of the current left-side drag, reset to -Vector2.one when the drag ends or the
    /// player dies.
    /// </summary>
    private Vector2 touchLeftOrigin = -Vector2.one;

    //  Public for quicker prototyping
    [HideInInspector]
    public Vector2 joystickPosition = Vector2.zero;


    void Awake()
    {
        mainCamera = Camera.main;
        rgd = GetComponent<Rigidbody2D>();
        beKilled = false;
        facingRight = false;
        gravityChanged = false;

        timeSinceDeathSeconds = 0f;

        levelBounds = GameObject.Find("WorldBounds");
        // PauseGame must sit on the main camera, because Update reads its isPause every frame.
        pauseGameScriptRef = mainCamera.GetComponent<PauseGame>();

        sprite = GetComponentInChildren<SpriteRenderer>();

        joystickThumbRef = GameObject.Find("Joystick_Thumb");
        joystickPadRef = GameObject.Find("Joystick_Pad");

        playerAnim = GetComponentInChildren<Animator>();
        smokePuff = GetComponentInChildren<ParticleSystem>();
        // The emission module is a handle into smokePuff, so enabling or disabling it here changes
        // the live particle system.
        smokePuffEmitter = smokePuff.emission;
        smokePuffEmitter.enabled = false;
        smokePuff.Stop();

    }

    void Start()
    {

        // Force position of camera to Player position
        ConstrainCameraXYToPlayer();

        // Hide joystick
        if (joystickThumbRef) joystickThumbRef.SetActive(false);
        if (joystickPadRef) joystickPadRef.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {

        // Get whether the game engine thinks we are paused
        isPaused = pauseGameScriptRef.isPause;

        // Input is read first so that a gravity toggle made this frame is applied just below.
        GetInputFromDevice();

        if (gravityChanged == true)
        {
            ReverseGravity();

        }

        if (Mathf.Approximately(joystickPosition.magnitude, 0f) == false)
        {
            // The dot product with Vector2.right keeps only movementSpeed * joystickPosition.x;
            // for example, a joystick of (0.5, 0.3) with speed 4 gives an x velocity of 2.
            float dot = Vector2.Dot( movementSpeed * joystickPosition, Vector2.right );
            rgd.velocity = new Vector2(dot, rgd.velocity.y);
        }
        else
        {
            // With no joystick input, horizontal speed is zeroed and vertical speed is kept.
            rgd.velocity = new Vector2(0, rgd.velocity.y);
        }

        // These turn the sprite only when the joystick points against the current facing.
        MoveLeft();

        MoveRight();

        playerAnim.SetFloat("hSpeed", Mathf.Abs(rgd.velocity.x));



        // Runs every frame, alive or not, because it also copies beKilled into the animator's Dead
        // flag.
        Bekilled();

    }

    private void FixedUpdate()
    {

        playerAnim.SetFloat("vSpeed", Mathf.Abs(rgd.velocity.y));

    }


    void LateUpdate()
    {
        // Runs in LateUpdate, so the camera uses the position reached after every Update of this
        // frame.
        ConstrainCamera();
    }

    private void ConstrainCamera()
    {
        ConstrainCameraXYToPlayer();

        // Bounds clamping runs after the follow step, so the world box has the final say on the
        // camera position.
        ConstrainCameraXYToWorld();
    }

    // Prevent camera from going outside world bounds
    private void ConstrainCameraXYToWorld()
    {
        float x = mainCamera.transform.position.x;
        float y = mainCamera.transform.position.y;

        // For an orthographic camera, orthographicSize is half the view height; at size 5 and 16:9
        // the view is half 8.89 wide and half 5 high.
        float halfWidth = mainCamera.aspect * mainCamera.orthographicSize;
        float halfHeight = mainCamera.orthographicSize;

        Vector2 cameraCornerPoint = new Vector2(halfWidth, halfHeight);
        Bounds cameraViewRect = new Bounds(mainCamera.transform.position, cameraCornerPoint * 2);

        Bounds worldBounds = levelBounds.GetComponent<BoxCollider2D>().bounds;

        // X
        if (cameraViewRect.min.x < worldBounds.min.x)
        {
            // Each edge check shifts the camera by its overshoot; for example, with the world's
            // left edge at 0 and the view's at -2, x moves right by 2.
            x += (worldBounds.min.x - cameraViewRect.min.x);

        }

        if (worldBounds.max.x < cameraViewRect.max.x)
        {
            x += (worldBounds.max.x - cameraViewRect.max.x);
        }

        // Y
        if (worldBounds.max.y < cameraViewRect.max.y)
        {
            y += (worldBounds.max.y - cameraViewRect.max.y);
        }

        if (cameraViewRect.min.y < worldBounds.min.y)
        {
            y += (worldBounds.min.y - cameraViewRect.min.y);
        }

        mainCamera.transform.position = new Vector3(x, y, mainCamera.transform.position.z);
    }

    // Maintain camera focus lock on this GameObject while Player is alive
    public void ConstrainCameraXYToPlayer()
    {

        if (gameObject.tag == "Player")
        {
            // Lerp with t = 2 * deltaTime closes about 3.3 percent of the gap per frame at 60 fps,
            // so the camera trails the player smoothly.
            float x = Mathf.Lerp(mainCamera.transform.position.x, gameObject.transform.position.x, Time.deltaTime * 2f);
            float y = Mathf.Lerp(mainCamera.transform.position.y, gameObject.transform.position.y, Time.deltaTime * 2f);
            mainCamera.transform.position = new Vector3(x, y, mainCamera.transform.position.z);

        }
    }

    private void GetInputFromDevice()
    {
        // No input is read while dead or paused, so joystickPosition keeps whatever value it last
        // had.
        if (beKilled)
            return;

        if (isPaused)
            return;

        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                // touchOrigin gives the two handlers this touch's position for their screen-side
                // checks; it goes back to the marker after the loop.
                touchOrigin = touch.position;

                ToggleGravityOnRightSideTouch(touch);
                MovePlayerOnHorizontalDragOrSwipeOnLeftSideTouch(touch);
            }

            touchOrigin = -Vector2.one;

        }

        GetInputFromKeyboard();
    }
   
    private void ToggleGravityOnRightSideTouch(Touch touch)
    {
        // Screen.width / 2 is integer division, so on a 1080-wide screen the right side is x >
        // 540; only the Began phase toggles, so one tap gives one flip.
        bool isTouchNearRightSideOfScreen = (touchOrigin.x > Screen.width / 2);

        if (isTouchNearRightSideOfScreen && touch.phase == TouchPhase.Began)
        {

            gravityChanged = !gravityChanged;
            // Reverses and shrinks the vertical speed; at inertiaScale 0.1 and 60 fps, a fall of
            // -6 becomes 0.01 upward.
            rgd.velocity = new Vector2(rgd.velocity.x, (-rgd.velocity.y) * inertiaScale * Time.deltaTime);

        }

    }

    private void MovePlayerOnHorizontalDragOrSwipeOnLeftSideTouch(Touch touch)
    {

        // A touch exactly on the middle line counts as neither side.
        bool isTouchNearLeftSideOfScreen = (touchOrigin.x < Screen.width / 2);


        if (isTouchNearLeftSideOfScreen)
        {

            if (touch.phase == TouchPhase.Began)
            {
                touchLeftOrigin = touch.position;         // store start drag point
                // No drag has happened yet, so the joystick starts from zero.
                joystickPosition = Vector2.zero;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                touchLeftOrigin = -Vector2.one;
                // On release only x is cleared, and y keeps its last value.
                joystickPosition.x = 0f;
            }

            if (touch.phase == TouchPhase.Moved)
            {
                float dragLength = 0f;
                // dragDelta is measured in pixels from the drag start point.
                Vector2 dragDelta = touch.position - touchLeftOrigin;
                dragLength = dragDelta.magnitude;
                
                // RangeMap sends 0.25 to 0 and 0.9 to 1; a drag of 1 pixel or more maps above 1
                // and Clamp01 brings it to 1, so the joystick becomes the unit vector of the drag
                // direction.
                dragLength = Utils.RangeMap(dragLength, 0.25f, 0.9f, 0f, 1f);

                

                dragLength = Mathf.Clamp01(dragLength);
                // The joystick takes the drag limited to that length.
                dragDelta = Vector2.ClampMagnitude(dragDelta, dragLength);
                
                joystickPosition = dragDelta;
                

            }
        }


    }

    private void MoveLeft()
    {
        // Turns only when the joystick points left while the player faces right, so calling this
        // again does not flip back.
        if (joystickPosition.x < 0)
        {
            if (facingRight == true)
            {
                horizontalFlip();
            }

        }

    }

    private void MoveRight()
    {
        if (joystickPosition.x > 0)
        {
            if (facingRight == false)
            {
                horizontalFlip();
            }
        }
    }

    /// <summary>
    /// Not called.
    /// </summary>
    private void verticalFlipDown()
    {
        transform.up = new Vector3(transform.up.x, -transform.up.y, transform.up.z);
    }

    private void verticalFlipUp()
    {
        transform.up = new Vector3(transform.up.x, transform.up.y, transform.up.z);
    }

    /// <summary>
    /// Negating the y scale mirrors the player and all its children vertically, so the player
    /// stands upside down after a gravity flip.
    /// </summary>
    private void verticalFlip()
    {
        Vector3 theScale = transform.localScale;
        theScale.y *= -1;
        transform.localScale = theScale;
    }

    private void horizontalFlip()
    {
        // Negating the x scale mirrors the player and all its children, and the flag follows so
        // the two stay in step.
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
        
    }

    void MakePlayerSpriteVisible()
    {
        Color newColor = sprite.color;
        newColor.a = 1f;
        sprite.color = newColor;
    }

    void ReverseGravity()
    {
        // Clearing the flag first limits each request to one flip.
        gravityChanged = false;
        // Physics2D.gravity is global, so every rigidbody in the scene now falls the other way.
        Physics2D.gravity *= -1f;
        verticalFlip();

        SoundManager.instance.PlaySingle(gravityChangeSound);
    }

    public void ResetPlayer()
    {
        if (smokePuff.isPlaying)
        {
            smokePuffEmitter.enabled = false;
            smokePuff.Stop();
        }


        timeSinceDeathSeconds = 0;
        // Respawns at lastCheckPointPositionPassed; until a checkpoint is touched, it holds its
        // Inspector value.
        transform.position = new Vector3(lastCheckPointPositionPassed.x, lastCheckPointPositionPassed.y, transform.position.z);
        MakePlayerSpriteVisible();
        beKilled = false;
        rgd.velocity = new Vector3(0, 0, 0);
        // If gravity was left pointing up, ReverseGravity turns it down, restores the upright
        // scale and plays the gravity sound.
        if (Physics2D.gravity.y > 0)
        {
            ReverseGravity();
        }

    }

    void MakePlayerSpriteInvisible()
    {
        Color newColor = sprite.color;
        newColor.a = 0f;
        sprite.color = newColor;
    }

    public void Bekilled()
    {

        if (beKilled)
        {
            touchLeftOrigin = -Vector2.one;
            joystickPosition = Vector2.zero;
            rgd.velocity = Vector3.zero;

            MakePlayerSpriteInvisible();

            if (smokePuff.isPlaying == false)
            {
                // Simulate with restart true resets the particles to time zero, so each death
                // starts a fresh puff.
                smokePuff.Simulate(0.0f, true, true);
                smokePuffEmitter.enabled = true;
                smokePuff.Play();
            }

            // deltaTime is scaled, so the death countdown stops while Time.timeScale is 0.
            timeSinceDeathSeconds += Time.deltaTime;

            // With deathDelaySeconds 1, the respawn comes after roughly one second of dead frames;
            // the death sound plays at the respawn.
            if (timeSinceDeathSeconds > deathDelaySeconds)
            {
                SoundManager.instance.PlaySingle(deathSound);
                ResetPlayer();
            }

        }

        playerAnim.SetBool("Dead", beKilled);

    }

    public void SetLastCheckpointPosition(Vector2 position)
    {
        lastCheckPointPositionPassed = position;

    }

    /// <summary>
    /// A and D turn the sprite toward the key, and W toggles the pending gravity flip once per
    /// press; MoveLeft and MoveRight here act only on joystickPosition.
    /// </summary>
    private void GetInputFromKeyboard()
    {
        if (Input.GetKey(KeyCode.A))
        {
            if (facingRight == true)
            {
                horizontalFlip();
            }
            MoveLeft();

        }

        if (Input.GetKey(KeyCode.D))
        {
            if (facingRight == false)
            {
                horizontalFlip();
            }
            MoveRight();

        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            gravityChanged = !gravityChanged;

        }

        

    }

}
