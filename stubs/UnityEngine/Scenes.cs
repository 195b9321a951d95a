// Stand-in for UnityEngine.SceneManagement (engine): scenes built by functions registered with EngineLoop.RegisterScene.
using System.Linq;

namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    internal class SceneData
    {
        public string name;
        public bool loaded = true;
    }

    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene
    {
        readonly SceneData data;
        internal Scene(SceneData d) { data = d; }
        public string name { get { return data == null ? null : data.name; } }
        public bool isLoaded { get { return data != null && data.loaded; } }
        public bool IsValid() { return data != null; }
        public GameObject[] GetRootGameObjects()
        {
            var d = data;
            return EngineLoop.Roots().Where(g => g.sceneData == d).ToArray();
        }
    }

    public static partial class SceneManager
    {
        internal static readonly SceneData dontDestroy = new SceneData { name = "DontDestroyOnLoad" };
        static SceneData active = new SceneData { name = "" }, building;
        static readonly System.Collections.Generic.List<SceneData> loaded = new System.Collections.Generic.List<SceneData> { active };

        internal static SceneData Creating { get { return building ?? active; } }

        public static Scene GetActiveScene() { return new Scene(active); }
        public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
        public static void LoadScene(string name, LoadSceneMode mode) { EngineLoop.Post(() => Load(name, mode)); }
        public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(name, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            EngineLoop.Post(() => EngineLoop.EveryFrame(() =>
            {
                op.progress = 0.9f;
                if (!op.allowSceneActivation) return true;
                Load(name, mode);
                op.progress = 1f;
                op.isDone = true;
                return false;
            }));
            return op;
        }
        public static bool UnloadScene(string name) { return Unload(name); }
        public static AsyncOperation UnloadSceneAsync(string name)
        {
            var op = new AsyncOperation();
            EngineLoop.Post(() => { Unload(name); op.progress = 1f; op.isDone = true; });
            return op;
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in EngineLoop.Roots()) if (g.sceneData != dontDestroy) g.DestroyNow();
                foreach (var s in loaded) s.loaded = false;
                loaded.Clear();
            }
            var scene = new SceneData { name = name };
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single) active = scene;
            System.Action build;
            // A name with no registered builder still loads here, as an empty scene with a log
            // line, unlike Unity, which logs an error and loads nothing for a scene that is not in
            // the build.
            if (!EngineLoop.scenes.TryGetValue(name, out build))
            {
                Debug.Log("Scene '" + name + "' has no registered builder: loaded an empty scene");
                return;
            }
            building = scene;
            try { EngineLoop.Guard(build); }
            finally { building = null; }
        }

        static bool Unload(string name)
        {
            var scene = loaded.LastOrDefault(s => s.name == name);
            if (scene == null) return false;
            foreach (var g in EngineLoop.Roots()) if (g.sceneData == scene) g.DestroyNow();
            scene.loaded = false;
            loaded.Remove(scene);
            // Unloading the only loaded scene succeeds in this stub and leaves a fresh unnamed
            // scene active, unlike Unity, which refuses to unload the last loaded scene.
            if (active == scene) active = loaded.FirstOrDefault() ?? new SceneData { name = "" };
            return true;
        }

        internal static void ResetScenes()
        {
            foreach (var s in loaded) s.loaded = false;
            loaded.Clear();
            active = new SceneData { name = "" };
            loaded.Add(active);
            building = null;
        }
    }
}
