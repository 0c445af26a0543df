/*
 * Tests the standalone scripts: scene loaders, menu buttons, the sound manager, projectile and
 * enemy helpers, the bobbing effect and Utils. Most tests work on objects built by hand.
 * Scenes.Add is called before any test that loads named scenes, and Scenes.Sound creates a
 * SoundManager. A scene load requested during a frame is checked after the following Engine.Step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScriptTests : GameTest
{
    [Fact]
    public void AutoLoadLoadsSceneToLoadOnItsFirstFrame()
    {
        Scenes.Add();
        Load("Splash");
        Assert.Equal("Splash", Scene);
        // AutoLoad acts on its first frame, so one step moves from Splash to Menu.
        Engine.Step(0.1f);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void LoadingSceneScriptHoldsTheLoadUntilTheWaitHasPassed()
    {
        Scenes.Add();
        Scenes.Sound();
        Load("Loading");
        float wait = GameObject.Find("Loader").GetComponent<LoadingSceneScript>().timeToWaitBeforeLoading;
        // At half the wait the loader still holds; the second half completes the wait and Level1
        // loads.
        Engine.Step(wait / 2f);
        Assert.Equal("Loading", Scene);
        Engine.Step(wait / 2f);
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void UnknownSceneNameLoadsNothing()
    {
        Scenes.Add();
        Load("Menu");
        SceneManager.LoadScene("Nowhere");
        Engine.Step(0.1f);
        Assert.Equal("Menu", Scene);
        // An unknown name changes nothing, and the async variant returns null instead of an
        // operation.
        Assert.Null(SceneManager.LoadSceneAsync("Nowhere"));
    }

    [Fact]
    public void ButtonClickPlaysItsSoundLoadsTheSceneAndQuits()
    {
        Scenes.Add();
        Scenes.Sound();
        Load("Menu");
        Engine.Step(0.1f);
        UIButtonFunctions play = GameObject.Find("Play").GetComponent<UIButtonFunctions>();
        AudioSource music = SoundManager.instance.musicSource;
        // A clip is started before the click to show that the click neither replaces nor stops the
        // running music.
        AudioClip playing = new AudioClip();
        music.clip = playing;
        music.Play();
        play.Button.onClick.Invoke();
        Assert.Equal(play.OnClickSound, Sfx.Last());
        Assert.Same(playing, music.clip);
        Assert.True(music.isPlaying);

        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        play.QuitGame();
        // Application.quitting is static, so the handler is removed at once and does not outlive
        // this test.
        Application.quitting -= onQuit;
        Assert.True(quit);

        Engine.Step(0.1f);
        // The click itself only requested the Loading scene; it appears after the next step.
        Assert.Equal("Loading", Scene);
    }

    [Fact]
    public void SoundManagerKeepsOneInstanceAcrossLoadsAndRandomizesSfx()
    {
        SoundManager copy = null;
        Engine.AddScene("A", () => Scenes.Sound());
        Engine.AddScene("B", () => copy = Scenes.Sound());
        Load("A");
        SoundManager first = SoundManager.instance;
        Load("B");
        // Scene B's second manager is destroyed, and the first one survives the load and stays the
        // instance.
        Engine.Step(0.1f);
        Assert.Same(first, SoundManager.instance);
        Assert.True(first);
        Assert.False(copy);

        AudioClip[] clips = { new AudioClip(), new AudioClip() };
        first.RandomizeSfx(clips);
        // RandomizeSfx plays one of the given clips and sets a pitch inside the manager's range.
        Assert.Contains(Sfx.Last(), clips);
        Assert.InRange(first.sfxSource.pitch, first.minPitchRange, first.maxPitchRange);
    }

    [Fact]
    public void LevelStartResumesTimePlaysMusicAndTurnsGravityDownItsEndStopsTheMusic()
    {
        Scenes.Add();
        AudioSource music = Scenes.Sound().musicSource;
        Time.timeScale = 0f;
        // Stopped time and upward gravity are set beforehand so that OnLevelLoad's reset is
        // visible.
        Physics2D.gravity = new Vector2(0f, 9.81f);
        Load("Level1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.Same(GameObject.Find("Level").GetComponent<OnLevelLoad>().music, music.clip);
        Assert.Equal(-9.81f, Physics2D.gravity.y);

        Load("Menu");
        // Loading a non-level scene stops the music and clears its clip.
        Assert.False(music.isPlaying);
        Assert.Null(music.clip);
    }

    [Fact]
    public void ProjectileEnemyFiresEveryFiringDelay()
    {
        Scenes.Sound();
        GameObject prefab = new GameObject("Shot");
        prefab.SetActive(false);
        prefab.AddComponent<Rigidbody2D>();
        ProjectileEnemy shooter = new GameObject("Shooter").AddComponent<ProjectileEnemy>();
        shooter.transform.position = new Vector3(3f, 1f, 0f);
        shooter.projectile = prefab;
        shooter.projectileSpeed = 6f;
        shooter.fireSound = new AudioClip();

        // Started in the first frame; a shot once more than firingDelay (1 s) has passed.
        Engine.Step(0.6f);
        // The firing timer starts at 0.6 s. At 1.2 s only 0.6 s has passed, so there is no shot
        // until 1.8 s.
        Engine.Step(0.6f);
        Assert.Null(GameObject.Find("Shot"));
        Engine.Step(0.6f);
        GameObject shot = GameObject.Find("Shot");
        // The shot travels at projectileSpeed along x from the shooter's height.
        Assert.Equal(6f, shot.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(1f, shot.transform.position.y);
        Assert.Equal(new[] { shooter.fireSound }, Sfx);
        Engine.Step(0.6f);
        Engine.Step(0.6f);
        // The next shot needs more than 1 s after 1.8 s, which comes at 3.0 s, giving two fire
        // sounds in total.
        Assert.Equal(2, Sfx.Count);
    }

    [Fact]
    public void DestroyProjectileRemovesItFiveSecondsAfterItsTime()
    {
        GameObject shot = new GameObject("Shot");
        shot.AddComponent<DestroyProjectile>().DestroyProjectileTime = 1f;
        // Spawned in the first frame, at 0.25 s.
        while (Time.time < 6.25f)
        {
            Engine.Step(0.25f);
        }
        Assert.True(shot);
        Engine.Step(0.25f);
        Assert.False(shot);
    }

    [Fact]
    public void ProjectileDestoryInTouchRemovesItOnAWallOrTheGroundOnly()
    {
        GameObject[] shots = new[] { "wall", "Ground", "Untagged" }.Select(tag =>
        {
            GameObject shot = new GameObject("Shot");
            shot.AddComponent<ProjectileDestoryInTouch>();
            shot.SendMessage("OnTriggerEnter2D", Solid("Other", tag).GetComponent<Collider2D>());
            return shot;
        }).ToArray();
        Engine.Step(0.1f);
        // Only the "wall" and "Ground" tags remove a shot, with that exact case; an untagged
        // collider leaves it.
        Assert.False(shots[0]);
        Assert.False(shots[1]);
        Assert.True(shots[2]);
    }

    [Fact]
    public void TriggertranspositionMirrorsThePlayerAcrossZero()
    {
        GameObject player = Solid("Player", "Player");
        player.transform.position = new Vector3(2f, 3f, 0f);
        new GameObject("Mirror").AddComponent<triggertransposition>().gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        // The mirror keeps x and negates y.
        Assert.Equal(2f, player.transform.position.x);
        Assert.Equal(-3f, player.transform.position.y);
    }

    [Fact]
    public void VisualEffectsBobsItsObjectAroundFloatOffset()
    {
        GameObject holder = new GameObject("Holder");
        holder.transform.position = new Vector3(4f, 2f, 0f);
        GameObject pickup = new GameObject("Pickup");
        pickup.transform.parent = holder.transform;
        VisualEffects effects = pickup.AddComponent<VisualEffects>();
        effects.floatAmplitude = 0.5f;
        effects.floatFrequency = 2f;
        Engine.Step(0.5f);
        Assert.Equal(4f, pickup.transform.position.x);
        // 0.5 s times frequency 2 gives phase 1 rad. The parent's 2 plus the offset 1 plus
        // 0.5·sin(1) gives y, while x follows the parent.
        Assert.Equal(2f + 1f + 0.5f * Mathf.Sin(1f), pickup.transform.position.y, 4);
    }

    [Fact]
    public void UtilsRangeMapAndClamp()
    {
        Assert.Equal(5f, Utils.RangeMap(0.5f, 0f, 1f, 0f, 10f));
        // RangeMap maps linearly without clamping, so 1.5 extrapolates to 15; Clamp limits each
        // component separately.
        Assert.Equal(15f, Utils.RangeMap(1.5f, 0f, 1f, 0f, 10f));
        Vector2 clamped = Utils.Clamp(new Vector2(-3f, 7f), Vector2.zero, new Vector2(5f, 5f));
        Assert.Equal(0f, clamped.x);
        Assert.Equal(5f, clamped.y);
    }
}
