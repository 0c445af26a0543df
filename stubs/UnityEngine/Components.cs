// Stand-in for the Unity engine, not the engine: the built-in components. Physics is not
// simulated and nothing is drawn or heard; each keeps its state for reading.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public float orthographicSize = 5f;

        // The active object tagged "MainCamera".
        public static Camera main => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class ParticleSystem : Component
    {
        bool emitting;

        public bool isPlaying { get; private set; }
        public EmissionModule emission => new EmissionModule { system = this };

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        // Simulating leaves the system paused at the simulated time.
        public void Simulate(float t, bool withChildren, bool restart) => isPlaying = false;

        // A handle: setting enabled changes the system it came from.
        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get => system.emitting;
                set => system.emitting = value;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        // Every clip given to PlayOneShot, in order.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        // Without a clip nothing plays.
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }
}
