// Stand-in for UnityEngine (engine): WWW/WWWForm over real HTTP, and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public partial class WWW : IDisposable
    {
        volatile bool done;
        byte[] body = new byte[0];
        long received, length = -1;
        AssetBundle bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }
        WWW(string url, byte[] postData, Dictionary<string, string> headers, string cacheFile)
        {
            this.url = url;
            responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var thread = new Thread(() => Fetch(postData, headers ?? new Dictionary<string, string>(), cacheFile));
            thread.IsBackground = true;
            thread.Start();
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            string key = BitConverter.ToString(System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(url.Split('?')[0]))).Replace("-", "");
            return new WWW(url, null, null, Path.Combine(Caching.Folder, key + "." + version));
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; private set; }
        public byte[] bytes { get { return done ? body : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && error == null) bundle = AssetBundle.FromBytes(body);
                return bundle;
            }
        }
        public Texture2D texture { get { return Texture2D.FromBytes(bytes); } }
        /// <summary>
        /// Gives the same readable texture as texture in this stub, unlike Unity, where
        /// textureNonReadable returns a copy whose pixels cannot be read back from script.
        /// </summary>
        public Texture2D textureNonReadable { get { return texture; } }
        public float progress { get { return done ? 1f : length > 0 ? (float)Interlocked.Read(ref received) / length : 0f; } }
        /// <summary>
        /// Dispose does nothing in this stub, so the background download runs on to its end, unlike
        /// Unity, where disposing a WWW stops its download.
        /// </summary>
        public void Dispose() { }

        void Fetch(byte[] postData, Dictionary<string, string> headers, string cacheFile)
        {
            try
            {
                if (cacheFile != null && File.Exists(cacheFile))
                {
                    body = File.ReadAllBytes(cacheFile);
                    return;
                }
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = postData == null ? "GET" : "POST";
                // Redirects are not followed in this stub: a 3xx reply becomes the result, with
                // its body and no error, while Unity's WWW follows the redirect to the final
                // response.
                req.AllowAutoRedirect = false;
                foreach (var h in headers)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value;
                    else if (string.Equals(h.Key, "User-Agent", StringComparison.OrdinalIgnoreCase)) req.UserAgent = h.Value;
                    else if (string.Equals(h.Key, "Accept", StringComparison.OrdinalIgnoreCase)) req.Accept = h.Value;
                    else req.Headers[h.Key] = h.Value;
                }
                if (postData != null)
                {
                    if (req.ContentType == null) req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postData.Length;
                    using (var s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                HttpWebResponse res;
                try { res = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e)
                {
                    if (e.Response == null) throw;
                    res = (HttpWebResponse)e.Response;
                }
                using (res)
                {
                    responseHeaders["STATUS"] = "HTTP/" + res.ProtocolVersion + " " + (int)res.StatusCode + " " + res.StatusDescription;
                    foreach (string key in res.Headers.AllKeys) responseHeaders[key] = res.Headers[key];
                    length = res.ContentLength;
                    var ms = new MemoryStream();
                    using (var s = res.GetResponseStream())
                    {
                        var buf = new byte[16384];
                        for (int n; (n = s.Read(buf, 0, buf.Length)) > 0;)
                        {
                            ms.Write(buf, 0, n);
                            Interlocked.Add(ref received, n);
                        }
                    }
                    body = ms.ToArray();
                    if ((int)res.StatusCode >= 400) error = (int)res.StatusCode + " " + res.StatusDescription;
                    else if (cacheFile != null)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                        File.WriteAllBytes(cacheFile, body);
                    }
                }
            }
            catch (Exception e) { error = e.Message; }
            finally { done = true; }
        }
    }

    public partial class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Escape(f.Key) + "=" + Escape(f.Value)).ToArray())); }
        }
        static string Escape(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
    }

    public static partial class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, string>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)).ToArray()); }
        public static void DeleteAll() { Values.Clear(); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// Every value is kept as text in this stub, so GetInt or GetFloat on a key set by
        /// SetString reads it back whenever the text parses as a number, unlike Unity, which keeps
        /// each key's type and gives the default on a type mismatch.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            float f;
            return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }
    }
}
