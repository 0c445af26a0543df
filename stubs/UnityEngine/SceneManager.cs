// Stand-in for the Unity engine, not the engine: loading the scenes of the build list.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The load is carried out at the end of the frame; an unknown name is logged and loads nothing.
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.RequestLoad(sceneName);

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene < 0 ? "" : Engine.scenes[Engine.activeScene].name };
        }
    }
}
