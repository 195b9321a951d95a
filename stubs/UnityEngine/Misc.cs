// Stand-in for UnityEngine (engine): Debug, Application, device and asset placeholders, attributes.
using System;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed partial class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class RequireComponent : Attribute
    {
        /// <summary>
        /// The argument is ignored, so adding a component never adds the one it names, as Unity
        /// does.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public static partial class Debug
    {
        public static bool isDebugBuild { get { return false; } }
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static partial class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate { get; set; }
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ELSAVIO_DATA");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "elsavio-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string temporaryCachePath
        {
            get
            {
                string dir = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// The URL is only logged and nothing opens, unlike Unity, which passes it to the system.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() { EngineLoop.QuitRequested = true; }
    }

    // The device's full-screen movie player: nothing is shown, so playback ends at once.
    public static partial class Handheld
    {
        public static bool PlayFullScreenMovie(string path) { Debug.Log("PlayFullScreenMovie: " + path); return true; }
    }

    public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

    public static partial class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
    }

    public static partial class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName + "/" + Environment.UserName;
                var hash = System.Security.Cryptography.SHA1.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(id));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public partial class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        // A device always has its objects (UnityPlayer.currentActivity): an object field gives a stand-in object.
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T); }
        public void Dispose() { }
    }

    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public partial class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }

    public partial class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }

    public partial class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public partial class Camera : Behaviour
    {
        /// <summary>
        /// This gives the first Camera found, whatever its tag; Unity's Camera.main looks for an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public partial class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }
    public partial class MeshRenderer : Renderer { }

    public partial class Animator : Behaviour { }

    public partial class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play(bool withChildren = true) { isPlaying = true; }
        public void Stop(bool withChildren = true) { isPlaying = false; }
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing is heard and a playing source never finishes by itself: isPlaying stays true
        /// until Stop, even for a clip that is not looped.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }
}
