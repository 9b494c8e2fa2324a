// Stand-in for the Unity engine (not the engine itself): scene loads. A scene's contents are not
// modelled: its objects come from whoever handles sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool IsValid() => name != null;
    }

    public static class SceneManager
    {
        static readonly List<string> loaded = new List<string>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Invalid unless a scene of that name is loaded.</summary>
        public static Scene GetSceneByName(string name) => loaded.Contains(name) ? new Scene { name = name } : new Scene();

        /// <summary>Single destroys every object that DontDestroyOnLoad did not keep.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Console.WriteLine(FormattableString.Invariant($"{Time.time:0.00}s scene {sceneName}"));
            if (mode == LoadSceneMode.Single)
            {
                loaded.Clear();
                Host.objects.Where(o => !o.kept && o.transform.parent == null).ToList().ForEach(o => o.Remove());
            }
            loaded.Add(sceneName);
            sceneLoaded?.Invoke(new Scene { name = sceneName }, mode);
        }

        internal static void Reset()
        {
            loaded.Clear();
            sceneLoaded = null;
        }
    }
}
