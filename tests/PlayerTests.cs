/*
 * Drives the player and level scripts through the scene that Level() builds, using simulated
 * touches, held keys, sent trigger messages and Engine.Step frames, then reads back gravity,
 * scale, velocity, sounds and the scene name. The tests expect gravity to start at -9.81, so one
 * flip shows as +9.81. A flipped sprite shows as -1 on the matching localScale axis. Sfx records
 * the sound effects played, in order, so a test can compare the exact sequence.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void TapOnTheRightHalfFlipsGravityAndTheSprite()
    {
        Player player = Level();
        // A touch at x 600 counts as the right half, where a single tap flips gravity.
        Touch(600f, TouchPhase.Began);
        Assert.Equal(9.81f, Physics2D.gravity.y);
        Assert.Equal(-1f, player.transform.localScale.y);
        // Exactly one effect is played, the gravity change sound.
        Assert.Equal(new[] { player.gravityChangeSound }, Sfx);
    }

    [Fact]
    public void DragOnTheLeftHalfMovesThePlayerAtMovementSpeed()
    {
        Player player = Level();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Touch(100f, TouchPhase.Began);
        Assert.Equal(0f, body.velocity.x);
        // Speed is fixed: dragging 60 left of the start at 100 gives -movementSpeed, and dragging
        // to 160 gives +movementSpeed. Direction comes from the start point, not from the last
        // position.
        Touch(40f, TouchPhase.Moved);
        Assert.Equal(-player.movementSpeed, body.velocity.x, 4);
        Touch(160f, TouchPhase.Moved);
        Assert.Equal(player.movementSpeed, body.velocity.x, 4);
        Assert.Equal(-1f, player.transform.localScale.x);
        // Ending the touch stops horizontal motion, and left-half touches never change gravity.
        Touch(160f, TouchPhase.Ended);
        Assert.Equal(0f, body.velocity.x);
        Assert.Equal(-9.81f, Physics2D.gravity.y);
    }

    [Fact]
    public void KeyboardTurnsThePlayerAndFlipsGravityOncePerPress()
    {
        Player player = Level();
        Input.SetKey(KeyCode.W, true);
        Engine.Step(0.1f);
        Assert.Equal(9.81f, Physics2D.gravity.y);
        Assert.Equal(-1f, player.transform.localScale.y);
        Assert.Equal(new[] { player.gravityChangeSound }, Sfx);
        // W is still held on this frame, yet gravity stays at 9.81, so only a new press flips it.
        Engine.Step(0.1f);
        Assert.Equal(9.81f, Physics2D.gravity.y);
        Input.SetKey(KeyCode.W, false);

        PauseGame pause = Camera.main.GetComponent<PauseGame>();
        pause.pauseGame();
        // While paused, pressing W leaves gravity unchanged; the second pauseGame call resumes
        // play.
        Input.SetKey(KeyCode.W, true);
        Engine.Step(0.1f);
        Assert.Equal(9.81f, Physics2D.gravity.y);
        pause.pauseGame();

        // Facing right gives a localScale.x of -1, the same as the rightward drag above.
        Input.SetKey(KeyCode.D, true);
        Engine.Step(0.1f);
        Assert.Equal(-1f, player.transform.localScale.x);
        Input.SetKey(KeyCode.D, false);
        Input.SetKey(KeyCode.A, true);
        Engine.Step(0.1f);
        Assert.Equal(1f, player.transform.localScale.x);
    }

    // The example's world is 40 x 20 around the origin; an aspect of 2 makes the view 20 x 10.
    [Theory]
    [InlineData(3f, 1f, 3f, 1f)]
    [InlineData(-30f, 0f, -10f, 0f)]
    [InlineData(30f, 0f, 10f, 0f)]
    [InlineData(0f, 30f, 0f, 5f)]
    [InlineData(0f, -30f, 0f, -5f)]
    public void CameraFollowsThePlayerInsideWorldBounds(float x, float y, float cameraX, float cameraY)
    {
        Player player = Level();
        Camera.main.aspect = 2f;
        player.transform.position = new Vector3(x, y, 0f);
        Engine.Step(0.5f);
        Assert.Equal(cameraX, Camera.main.transform.position.x, 4);
        Assert.Equal(cameraY, Camera.main.transform.position.y, 4);
    }

    [Fact]
    public void HazardKillsThePlayerWhoRespawnsAtTheLastCheckPoint()
    {
        Player player = Level();
        Collider2D body = player.GetComponent<Collider2D>();
        SpriteRenderer sprite = player.GetComponentInChildren<SpriteRenderer>();
        ParticleSystem smoke = player.GetComponentInChildren<ParticleSystem>();
        // Gravity is flipped first so that the respawn's reset to downward gravity can be seen.
        Touch(600f, TouchPhase.Began);
        GameObject checkPoint = GameObject.Find("CheckPoint");
        // Entering the checkpoint sets the respawn position before the hazard is touched.
        checkPoint.SendMessage("OnTriggerEnter2D", body);
        GameObject.Find("Hazard").SendMessage("OnTriggerStay2D", body);
        Engine.Step(0.5f);
        Assert.True(player.GetComponentInChildren<Animator>().GetBool("Dead"));
        Assert.Equal(0f, sprite.color.a);
        Assert.True(smoke.isPlaying);
        // While dead, a right-half tap is ignored and gravity stays flipped.
        Touch(600f, TouchPhase.Began);
        Assert.Equal(9.81f, Physics2D.gravity.y);

        // deathDelaySeconds is 1.
        Engine.Step(0.5f);
        // 0.5 s plus 0.5 s reaches the 1 s delay. Respawn clears the kill flag, moves to the
        // checkpoint, restores the alpha, stops the smoke, zeroes velocity and turns gravity down.
        Assert.False(player.beKilled);
        Assert.Contains(player.deathSound, Sfx);
        Assert.Equal(checkPoint.transform.position.x, player.transform.position.x);
        Assert.Equal(checkPoint.transform.position.y, player.transform.position.y);
        Assert.Equal(1f, sprite.color.a);
        Assert.False(smoke.isPlaying);
        Assert.Equal(0f, player.GetComponent<Rigidbody2D>().velocity.magnitude);
        Assert.Equal(-9.81f, Physics2D.gravity.y);
    }

    [Fact]
    public void EnemyBulletKillsThePlayerAndDisappearsAlsoOnAWall()
    {
        Player player = Level();
        GameObject prefab = GameObject.Find("Shooter").GetComponent<ProjectileEnemy>().projectile;
        GameObject bullet = (GameObject)Object.Instantiate(prefab);
        GameObject wallBullet = (GameObject)Object.Instantiate(prefab);
        bullet.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        wallBullet.SendMessage("OnTriggerEnter2D", Solid("Wall", "wall").GetComponent<Collider2D>());
        // Destroyed Unity objects compare as false. Both bullets are gone after the step, one from
        // hitting the player and one from the wall-tagged solid.
        Engine.Step(0.1f);
        Assert.True(player.beKilled);
        Assert.False(bullet);
        Assert.False(wallBullet);
    }

    [Fact]
    public void PauseStopsTimeShowsTheBackgroundAndTheTouchesDoNothing()
    {
        Level();
        PauseGame pause = Camera.main.GetComponent<PauseGame>();
        pause.pauseGame();
        Assert.Equal(0f, Time.timeScale);
        // GameObject.Find only returns active objects, so this proves the background is shown and
        // the later null proves it is hidden again.
        Assert.True(GameObject.Find("PauseBackground"));
        // A touch while paused leaves gravity at its starting -9.81.
        Touch(600f, TouchPhase.Began);
        Assert.Equal(-9.81f, Physics2D.gravity.y);
        pause.pauseGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("PauseBackground"));
    }

    [Fact]
    public void TeddyWalksTowardThePlayerOfThisFrame()
    {
        Player player = Level();
        EnemyMove_Teddy teddy = GameObject.Find("Teddy").GetComponent<EnemyMove_Teddy>();
        Rigidbody2D body = teddy.GetComponent<Rigidbody2D>();
        // The preset downward velocity shows that Teddy rewrites only the horizontal component.
        body.velocity = new Vector2(0f, -3f);
        player.transform.position = new Vector3(teddy.transform.position.x + 5f, 0f, 0f);
        Engine.Step(0.1f);
        Assert.Equal(teddy.moveSpeed, body.velocity.x);
        Assert.Equal(-3f, body.velocity.y);
        Assert.True(teddy.facingRight);
        // Teddy reads the player's position each step, so moving the player to the left reverses
        // its velocity on the next frame.
        player.transform.position = new Vector3(teddy.transform.position.x - 5f, 0f, 0f);
        Engine.Step(0.1f);
        Assert.Equal(-teddy.moveSpeed, body.velocity.x);
    }

    [Fact]
    public void ChangeLevel1StopsTheMusicAndLoadsTheNextScene()
    {
        Player player = Level();
        // A non-player collider leaves the music playing and the scene unchanged.
        GameObject.Find("Exit").SendMessage("OnTriggerEnter2D", Solid("Bullet", "Untagged").GetComponent<Collider2D>());
        Engine.Step(0.1f);
        Assert.True(SoundManager.instance.musicSource.isPlaying);
        Assert.Equal("Level1", Scene);
        GameObject.Find("Exit").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        // The music stops as soon as the player enters, but the new scene appears only after the
        // next step.
        Assert.False(SoundManager.instance.musicSource.isPlaying);
        Engine.Step(0.1f);
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void ResetLevelReloadsTheCurrentScene()
    {
        Player player = Level();
        GameObject.Find("ResetButton").GetComponent<ResetLevel>().Reset();
        Engine.Step(0.1f);
        Assert.Equal("Level1", Scene);
        // The old player reference is destroyed by the reload, and a new Player exists in the
        // reloaded Level1.
        Assert.False(player);
        Assert.True(GameObject.Find("Player"));
    }
}
