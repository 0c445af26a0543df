// Stand-in for the Unity engine, not the engine: the engine's own part. It keeps the build list
// of scenes and the live objects, and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int activeScene = -1;
        static AsyncOperation pending;

        /// <summary>
        /// Puts a scene on the build list; build creates its objects, standing in for the scene file.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>
        /// Runs one frame of the given length in unscaled seconds.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
            }
            Send("Update");
            Send("LateUpdate");

            foreach (GameObject due in objects.Where(o => o.destroyAt <= Time.time).ToArray())
            {
                due.Remove();
            }
            Input.EndFrame();

            if (pending != null && pending.allowSceneActivation)
            {
                int index = pending.sceneIndex;
                pending = null;
                foreach (GameObject old in objects.Where(o => !o.kept).ToArray())
                {
                    old.Remove();
                }
                activeScene = index;
                scenes[index].build();
            }
        }

        /// <summary>
        /// Forgets every scene and object and sets time, gravity and input back to their start.
        /// </summary>
        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            activeScene = -1;
            pending = null;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Physics2D.gravity = new Vector2(0f, -9.81f);
            Input.touches = new Touch[0];
            Input.ReleaseKeys();
        }

        internal static AsyncOperation RequestLoad(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.Log("Scene '" + name + "' is not on the build list");
                return null;
            }
            pending = new AsyncOperation { sceneIndex = index };
            return pending;
        }

        // Start runs before a behaviour's first message of the frame loop.
        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (!behaviour.gameObject.activeSelf)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
                behaviour.Call(message, null);
            }
        }
    }
}
