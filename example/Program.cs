using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: puts the scenes on the build list, loads the first and plays them,
/// feeding touches, contacts and button clicks as a player would. After each frame it prints a
/// line of what the scripts did. The program ends when the game quits.
/// </summary>
public static class Program
{
    const float frameSeconds = 0.25f;
    static int frame;

    static int Main()
    {
        Application.quitting += () =>
        {
            Console.WriteLine("Application.quitting: the game has quit");
            Environment.Exit(0);
        };
        Scenes.Add();
        SceneManager.LoadScene("Splash");
        UntilScene("Menu");
        Click("Play");
        UntilScene("Level1");

        // A drag on the left half and its release, then a tap on the right half.
        Touch(100f, TouchPhase.Began);
        Touch(40f, TouchPhase.Moved);
        Touch(40f, TouchPhase.Ended);
        Touch(600f, TouchPhase.Began);
        Frame();

        Contact("CheckPoint", "OnTriggerEnter2D");
        Contact("Hazard", "OnTriggerStay2D");
        Until(() => !Alive());
        Until(Alive);

        Until(() => GameObject.Find("Bullet"));
        Contact("Bullet", "OnTriggerEnter2D");
        Until(() => !Alive());
        Until(Alive);

        // While paused a tap on the right half does nothing.
        Click("PauseButton");
        Touch(600f, TouchPhase.Began);
        Click("PauseButton");
        Frame();

        Click("ResetButton");
        Frame();
        Contact("Exit", "OnTriggerEnter2D");
        UntilScene("Level2");
        Contact("Exit", "OnTriggerEnter2D");
        UntilScene("Menu");
        Click("Quit");
        Console.WriteLine("The game did not quit");
        return 1;
    }

    static void Frame()
    {
        Engine.Step(frameSeconds);
        frame++;
        string line = frame.ToString().PadLeft(3) + " " + SceneManager.GetActiveScene().name.PadRight(7);
        GameObject player = GameObject.Find("Player");
        if (player)
        {
            line += " player " + Show(player.transform.position)
                + " velocity " + Show(player.GetComponent<Rigidbody2D>().velocity)
                + " facing " + (player.transform.localScale.x < 0 ? "right" : "left")
                + " gravity " + Physics2D.gravity.y.ToString("0.##")
                + (player.GetComponent<Player>().beKilled ? " dead" : " alive")
                + " camera " + Show(Camera.main.transform.position);
        }
        AudioSource music = SoundManager.instance.musicSource;
        line += " sound " + (SoundManager.instance.sfxSource.played.LastOrDefault()?.name ?? "-")
            + " music " + (music.isPlaying ? music.clip.name : "-");
        Console.WriteLine(line);
    }

    static string Show(Vector2 v)
    {
        return "(" + v.x.ToString("0.##") + ", " + v.y.ToString("0.##") + ")";
    }

    static bool Alive()
    {
        return !GameObject.Find("Player").GetComponent<Player>().beKilled;
    }

    // Runs frames until done holds; the run fails when it never does.
    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 40 && !done(); i++)
        {
            Frame();
        }
        if (!done())
        {
            throw new InvalidOperationException("Frame " + frame + ": the game did not get there");
        }
    }

    // Runs frames until the scene is loaded, then its first frame, which starts its scripts.
    static void UntilScene(string scene)
    {
        Until(() => SceneManager.GetActiveScene().name == scene);
        Frame();
    }

    static void Touch(float x, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, 100f), phase = phase } };
        Frame();
        Input.touches = new Touch[0];
    }

    static void Contact(string name, string message)
    {
        Console.WriteLine("    " + name + " touches the player");
        GameObject.Find(name).SendMessage(message, GameObject.Find("Player").GetComponent<Collider2D>());
    }

    static void Click(string name)
    {
        Console.WriteLine("    click " + name);
        GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    }
}
