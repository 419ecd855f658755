// Stand-in for UnityEngine.SceneManagement: loading a scene records its name and clears the objects
// that DontDestroyOnLoad does not keep. No scene file is read: the start and the tests build their scenes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string sceneName;
        internal int index;
        public string name => sceneName;
        public static bool operator ==(Scene a, Scene b) => a.sceneName == b.sceneName;
        public static bool operator !=(Scene a, Scene b) => !(a == b);
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => sceneName?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        static Scene active = new Scene { sceneName = "Main", index = 0 };
        /// <summary>Every scene asked for, in order (the stand-in's own record).</summary>
        public static readonly List<string> LoadedScenes = new List<string>();

        /// <summary>
        /// Fixed at one, and GetSceneAt ignores its index: additive loads add no scene here, though
        /// in Unity they raise this count.
        /// </summary>
        public static int sceneCount => 1;

        public static Scene GetActiveScene() => active;
        public static Scene GetSceneAt(int index) => active;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName, mode, 0);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene("Scene" + sceneBuildIndex, mode, sceneBuildIndex);
        static void LoadScene(string sceneName, LoadSceneMode mode, int index)
        {
            LoadedScenes.Add(sceneName);
            if (mode == LoadSceneMode.Single)
            {
                StandIn.Scene.UnloadScene();
                active = new Scene { sceneName = sceneName, index = index };
            }
        }
        /// <summary>
        /// Nothing is unloaded here; Unity removes the scene and its objects.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => new AsyncOperation();
        public static AsyncOperation UnloadSceneAsync(Scene scene) => new AsyncOperation();

        internal static void Reset()
        {
            active = new Scene { sceneName = "Main", index = 0 };
            LoadedScenes.Clear();
        }
    }
}
