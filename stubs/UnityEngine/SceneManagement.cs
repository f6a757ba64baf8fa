// Stand-in for Unity's scene management (not rebuilt): scenes are built by code the host
// registers under a name (its build settings); Single loads unload the rest, except the
// DontDestroyOnLoad scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    /// <summary>
    /// A handle to a loaded scene.
    /// </summary>
    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name => data?.name;

        public int buildIndex => data?.buildIndex ?? -1;
    }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> buildSettings = new List<(string, Action)>();

        internal static void Reset() => buildSettings.Clear();

        /// <summary>
        /// The host's build settings: a scene name and the code that fills it.
        /// </summary>
        public static void AddScene(string name, Action build) => buildSettings.Add((name, build));

        public static Scene GetActiveScene() => new Scene(EngineLoop.ActiveScene);

        public static bool SetActiveScene(Scene scene)
        {
            if (scene.data == null || !scene.data.loaded)
            {
                return false;
            }
            EngineLoop.ActiveScene = scene.data;
            return true;
        }

        public static Scene GetSceneByName(string name) => new Scene(EngineLoop.Scenes.LastOrDefault(s => s.loaded && s.name == name));

        public static void LoadScene(int buildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(buildSettings[buildIndex].name, mode);

        /// <summary>
        /// Completes on the next frame, as Unity does.
        /// </summary>
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            EngineLoop.Later(() => Build(name, mode));
        }

        /// <summary>
        /// Loads over frames, as Unity does: progress rises 0.1 a frame up to 0.9 and waits there
        /// while allowSceneActivation is false; then the scene is built and the operation done.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation op = new AsyncOperation();
            EngineLoop.EveryFrame(() =>
            {
                if (op.progress < 0.9f || !op.allowSceneActivation)
                {
                    op.progress = Math.Min(op.progress + 0.1f, 0.9f);
                    return true;
                }
                Build(name, mode);
                op.progress = 1f;
                op.isDone = true;
                return false;
            });
            return op;
        }

        /// <summary>
        /// Builds a scene at once (the host's first scene).
        /// </summary>
        public static Scene Build(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            int index = buildSettings.FindIndex(s => s.name == name);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + name + "' is not in the build settings.");
            }
            SceneData previous = EngineLoop.ActiveScene;
            SceneData scene = EngineLoop.NewScene(name, index, mode == LoadSceneMode.Single);
            EngineLoop.ActiveScene = scene;
            buildSettings[index].build();
            if (mode == LoadSceneMode.Additive && previous != null && previous.loaded)
            {
                EngineLoop.ActiveScene = previous;
            }
            return new Scene(scene);
        }
    }
}
