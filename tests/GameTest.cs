using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine; the scenes are the example's, built from the scripts.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        SoundManager.instance = null;
        Screen.width = 800;
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static List<AudioClip> Sfx => SoundManager.instance.sfxSource.played;

    // Loads the scene at the end of an empty frame.
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(0f);
    }

    // Level1 with the SoundManager that the splash scene would have left, after its first frame.
    protected static Player Level()
    {
        Scenes.Add();
        Scenes.Sound();
        Load("Level1");
        Engine.Step(0f);
        return GameObject.Find("Player").GetComponent<Player>();
    }

    protected static void Touch(float x, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, 100f), phase = phase } };
        Engine.Step(0.1f);
        Input.touches = new Touch[0];
    }

    protected static GameObject Solid(string name, string tag)
    {
        GameObject solid = new GameObject(name) { tag = tag };
        solid.AddComponent<BoxCollider2D>();
        return solid;
    }
}
