// Stand-in for the Unity engine, not the engine: time, input, screen, log, application and the
// inspector attributes. Input and the screen width are set from outside.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        A,
        D,
        W,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();

        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only in the first frame that the key is held.
        public static bool GetKeyDown(KeyCode key) => pressedThisFrame.Contains(key);

        public static void SetKey(KeyCode key, bool down)
        {
            if (!down)
            {
                held.Remove(key);
                pressedThisFrame.Remove(key);
            }
            else if (held.Add(key))
            {
                pressedThisFrame.Add(key);
            }
        }

        internal static void EndFrame() => pressedThisFrame.Clear();

        internal static void ReleaseKeys()
        {
            held.Clear();
            pressedThisFrame.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A plain settable field that starts at 800, unlike Unity, where Screen.width reports the
        /// real screen.
        /// </summary>
        public static int width = 800;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static int loadedLevel => Engine.activeScene;

        public static void LoadLevel(int index) => Engine.RequestLoad(Engine.scenes[index].name);

        /// <summary>
        /// This stub only raises quitting, unlike a Unity player, which also closes the
        /// application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    // A scene load that waits, at the end of a frame, until activation is allowed.
    public class AsyncOperation
    {
        internal int sceneIndex;

        public bool allowSceneActivation = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
