// Stand-in for UnityEngine (engine): asset placeholders, Resources, asset bundles and their cache.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name }; }
    }

    public partial class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() { }

        internal static Texture2D FromBytes(byte[] data)
        {
            bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            // Only a PNG's width and height are read, big-endian from its header, and no pixels
            // are decoded. Any other data, JPEG included, yields an 8x8 texture, whereas Unity's
            // image loading decodes both formats.
            return png ? new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) : new Texture2D(8, 8);
        }
        static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }

    public partial class Material : Object { }
    public partial class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public partial class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
    public partial class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static partial class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            Object o;
            string key = type.FullName + ":" + path;
            Action<string, Object> fill;
            // What a folder the host fills holds is built afresh on each load, from what the host knows then.
            if (EngineLoop.resources.TryGetValue(path.Substring(0, path.LastIndexOf('/') + 1), out fill))
            {
                fill(path, o = Placeholder(Path.GetFileName(path), type));
                return o;
            }
            // A path with no asset behind it still yields a new placeholder, cached per type and
            // path. Unity's Resources.Load returns null for a missing asset.
            if (!loaded.TryGetValue(key, out o) || o == null) loaded[key] = o = Placeholder(Path.GetFileName(path), type);
            return o;
        }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var req = new ResourceRequest();
            EngineLoop.Post(() => { req.asset = Load<T>(path); req.progress = 1f; req.isDone = true; });
            return req;
        }

        internal static Object Placeholder(string name, Type type)
        {
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                var o = (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(GameObject) : type, true);
                o.name = name;
                return o;
            }
            var go = GameObject.Asset(name);
            return type == typeof(GameObject) ? go : (Object)go.AddComponent(type);
        }
    }

    public partial class AssetBundle : Object
    {
        readonly string[] names;
        internal AssetBundle(string[] names) { this.names = names; }

        public string[] GetAllAssetNames() { return (string[])names.Clone(); }
        public T LoadAsset<T>(string name) where T : Object
        {
            if (typeof(T) == typeof(AssetBundleManifest)) return (T)(Object)new AssetBundleManifest(names) { name = name };
            // Any name gives a placeholder, even one not in names. Unity's AssetBundle.LoadAsset
            // returns null for an asset the bundle does not hold.
            return (T)Resources.Placeholder(name, typeof(T));
        }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            var req = new AssetBundleRequest();
            EngineLoop.Post(() => { req.asset = LoadAsset<T>(name); req.progress = 1f; req.isDone = true; });
            return req;
        }
        /// <summary>
        /// The argument is ignored, so assets already loaded stay alive. In Unity, Unload(true)
        /// also destroys the objects loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }

        internal static AssetBundle FromBytes(byte[] data)
        {
            return new AssetBundle(Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray());
        }
    }

    public partial class AssetBundleManifest : Object
    {
        readonly string[] bundles;
        internal AssetBundleManifest(string[] bundles) { this.bundles = bundles; }
        public string[] GetAllAssetBundles() { return (string[])bundles.Clone(); }
        /// <summary>
        /// Always empty here, whereas Unity's manifest lists the bundles the named one depends on.
        /// </summary>
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
    }

    public static partial class Caching
    {
        internal static string Folder { get { return Path.Combine(Application.temporaryCachePath, "bundles"); } }
        public static bool CleanCache()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            return true;
        }
    }
}
