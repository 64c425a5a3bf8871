// Stand-in for the Unity engine (not Unity itself): scenes are not loaded here. The scenes asked
// for are kept in order, for the host to build.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        public static readonly List<string> requestedScenes = new List<string>();

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            requestedScenes.Add(sceneName);
        }
    }
}
