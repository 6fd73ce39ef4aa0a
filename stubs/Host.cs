// Host only: the part of the Unity stand-in that Unity itself would do and that no script calls.
// A host (the example, or a test acting as Unity) steps frames with Step and clears the engine's
// state with Reset. Not part of Unity's API.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Steps one frame of dt seconds: Start where due, FixedUpdate, Update, OnGUI on
        /// every active script, then coroutines and invokes; a scene asked for is loaded after it.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.now += dt;
            Time.frameCount++;
            foreach (MonoBehaviour b in Live())
                if (!b.started && b.Live) { b.started = true; b.Call("Start"); }
            foreach (string method in new[] { "FixedUpdate", "Update", "OnGUI" })
                foreach (MonoBehaviour b in Live())
                    if (b.started && b.Live) b.Call(method);
            foreach (MonoBehaviour b in Live()) b.RunTimers();
            SceneManager.LoadPending();
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b && b.Live) list.Add(b);
            return list;
        }

        /// <summary>Destroys every object and clears the saved settings, the clock and the scene.</summary>
        public static void Reset()
        {
            GameObject.DestroyAll();
            PlayerPrefs.DeleteAll();
            Time.now = 0;
            Time.frameCount = 0;
            Input.acceleration = Vector3.zero;
            Application.lastOpenedURL = null;
            Application.quitRequested = false;
            SceneManager.Reset();
            ChartboostSDK.Chartboost.Reset();
        }
    }
}
