/*
 * Builds each scene of the game in code and registers all five on the engine's build list;
 * Engine.Step calls a scene's build action when that scene's load is carried out. Level1 and
 * Level2 share one builder that differs only in the scene its exit loads and the music clip it
 * picks. AddComponent on an active object runs Awake at once, and Start waits for the object's
 * first frame. So each builder sets a component's fields after its Awake but before its Start, and
 * deactivates an object whose Awake must already see its fields.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes built in code from the scripts, each standing in for its scene file. Art and
/// sound are blank placeholders: named AudioClip objects.
/// </summary>
public static class Scenes
{
    public static void Add()
    {
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Loading", Loading);
        // Level1's exit leads to Level2 and Level2's leads back to Menu, so one pass through both
        // levels returns to the menu.
        Engine.AddScene("Level1", () => Level("Level2"));
        Engine.AddScene("Level2", () => Level("Menu"));
    }

    /// <summary>
    /// The SoundManager with its sfx and music sources; it keeps itself across scene loads.
    /// </summary>
    public static SoundManager Sound()
    {
        GameObject holder = new GameObject("SoundManager");
        // AddComponent has already run the SoundManager's Awake before its two sources are
        // assigned below.
        SoundManager sound = holder.AddComponent<SoundManager>();
        sound.sfxSource = holder.AddComponent<AudioSource>();
        sound.musicSource = holder.AddComponent<AudioSource>();
        return sound;
    }

    static void Splash()
    {
        Sound();
        new GameObject("AutoLoad").AddComponent<AutoLoad>().SceneToLoad = "Menu";
    }

    static void Menu()
    {
        UIButtonFunctions play = MenuButton("Play");
        // Play opens the Loading scene, which is set up to name Level1 as the next scene.
        play.Button.onClick.AddListener(() => play.LoadScene("Loading"));
        UIButtonFunctions quit = MenuButton("Quit");
        quit.Button.onClick.AddListener(quit.QuitGame);
    }

    static UIButtonFunctions MenuButton(string name)
    {
        GameObject button = new GameObject(name);
        UIButtonFunctions functions = button.AddComponent<UIButtonFunctions>();
        functions.Button = button.AddComponent<Button>();
        functions.OnClickSound = Clip("click");
        return functions;
    }

    static void Loading()
    {
        LoadingSceneScript loader = new GameObject("Loader").AddComponent<LoadingSceneScript>();
        loader.timeToWaitBeforeLoading = 1f;
        loader.SceneToLoad = "Level1";
    }

    // Objects are made in the order their Awake needs them: camera and bounds before the player.
    static void Level(string exit)
    {
        // Tagged MainCamera so that Camera.main, which Program reads every frame, finds this
        // object.
        GameObject camera = Make("Main Camera", 0f, 0f, "MainCamera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        Make("PauseBackground", 0f, 0f);
        PauseGame pause = camera.AddComponent<PauseGame>();
        Make("WorldBounds", 0f, 0f).AddComponent<BoxCollider2D>().size = new Vector2(40f, 20f);

        // Inactive until its music is set, as Awake plays it.
        GameObject level = Make("Level", 0f, 0f);
        level.SetActive(false);
        // exit is "Menu" only for Level2, so Level2 gets music2 and Level1 gets music1.
        level.AddComponent<OnLevelLoad>().music = Clip(exit == "Menu" ? "music2" : "music1");
        level.AddComponent<OnLevelDestroy>();
        level.SetActive(true);

        GameObject player = Make("Player", -4f, -2f, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        GameObject sprite = Make("PlayerSprite", -4f, -2f);
        sprite.transform.parent = player.transform;
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Animator>();
        sprite.AddComponent<ParticleSystem>();
        Player script = player.AddComponent<Player>();
        script.movementSpeed = 5f;
        script.gravityChangeSound = Clip("flip");
        script.deathSound = Clip("death");
        script.deathDelaySeconds = 1f;

        Trigger<CheckPoint>("CheckPoint", 2f, -2f);
        Trigger<Hazard>("Hazard", 6f, -2f);
        Trigger<triggertransposition>("Mirror", 10f, -2f);
        // For Level1, exit is "Level2", so touching Exit asks for Level2.
        Trigger<ChangeLevel1>("Exit", 16f, -2f).SceneToLoad = exit;

        GameObject teddy = Make("Teddy", 12f, -2f);
        teddy.AddComponent<Rigidbody2D>();
        teddy.AddComponent<EnemyMove_Teddy>();

        // The bullet prefab is kept as an inactive object.
        GameObject bullet = Make("Bullet", 0f, 0f);
        // It is made inactive before its components are added, so none of them is woken and
        // GameObject.Find("Bullet") misses it. Only the active copies that Instantiate makes and
        // wakes are found.
        bullet.SetActive(false);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<BoxCollider2D>();
        bullet.AddComponent<EnemyBullet>();
        bullet.AddComponent<DestroyProjectile>();
        bullet.AddComponent<ProjectileDestoryInTouch>();
        ProjectileEnemy shooter = Make("Shooter", -12f, -2f).AddComponent<ProjectileEnemy>();
        shooter.projectile = bullet;
        shooter.projectileSpeed = 6f;
        shooter.fireSound = Clip("fire");
        shooter.firingDelay = 2f;

        GameObject pickup = Make("Pickup", 4f, 2f);
        // Setting the parent keeps the world position, so the pickup stays at (4, 2) and its local
        // position becomes (0, 0).
        pickup.transform.parent = Make("PickupHolder", 4f, 2f).transform;
        pickup.AddComponent<VisualEffects>();

        Make("PauseButton", 0f, 0f).AddComponent<Button>().onClick.AddListener(pause.pauseGame);
        GameObject reset = Make("ResetButton", 0f, 0f);
        // The ResetLevel component is added inside this call, so the button's listener is that
        // component's Reset.
        reset.AddComponent<Button>().onClick.AddListener(reset.AddComponent<ResetLevel>().Reset);
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0f);
        return made;
    }

    static T Trigger<T>(string name, float x, float y) where T : Component, new()
    {
        // The collider is added before T, so it is already on the object when T's Awake runs
        // inside AddComponent.
        GameObject trigger = Make(name, x, y);
        trigger.AddComponent<BoxCollider2D>();
        return trigger.AddComponent<T>();
    }

    static AudioClip Clip(string name)
    {
        // A bare named clip; its name is all that Program prints for a sound or for the playing
        // music.
        return new AudioClip { name = name };
    }
}
