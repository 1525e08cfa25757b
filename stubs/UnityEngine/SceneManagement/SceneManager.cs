// Stand-in for the Unity engine's scene manager: a load happens at the end of the frame, when
// every scene object goes and the builder the host registered under that name runs.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
