// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), part of the engine stand-in: a
// scene here is just a name. LoadScene ends the current scene after the frame (its objects are
// destroyed) and raises sceneLoaded, so that the host can lay out the new scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";
        static string pending;

        /// <summary>Raised once the named scene is active and empty: the host lays it out.</summary>
        public static event Action<Scene> sceneLoaded;

        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string next = pending;
            pending = null;
            GameObject.DestroyAll();
            active = next;
            sceneLoaded?.Invoke(GetActiveScene());
        }

        internal static void Reset()
        {
            active = "";
            pending = null;
        }
    }
}
