/*
 * Runs the game loop for a set number of seconds against a given server, then prints the tree of
 * active objects. Scene builders must be registered before Login is loaded, and the tree is
 * printed only after the loop returns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The start: plays Unity's part. Points the game at a server, loads Login, runs the player
    /// loop, then prints what is on screen.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = Option(args, "--server");
            if (server == null)
            {
                Console.Error.WriteLine("usage: host --server http://127.0.0.1:PORT [--seconds S]");
                return 2;
            }
            double seconds = double.Parse(Option(args, "--seconds") ?? "5", System.Globalization.CultureInfo.InvariantCulture);
            Elsavio.GlobalContainer.Config.SetWebApiHost(server.TrimEnd('/'));
            Scenes.Register();
            SceneManager.LoadScene("Login");
            EngineLoop.Run(seconds);
            foreach (var root in EngineLoop.Roots())
            {
                Print(root.transform, root.name);
            }
            return 0;
        }

        private static string Option(string[] args, string name)
        {
            int i = Array.IndexOf(args, name);
            // Returns the argument after the flag, or null when the flag is absent or last, so a
            // bare "--seconds" falls back to 5.
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
        }

        private static void Print(Transform node, string path)
        {
            // An inactive object hides its whole subtree; each printed line is the slash-joined
            // path, plus ": " and the text when a non-empty Text is attached.
            if (!node.gameObject.activeSelf)
            {
                return;
            }
            var text = node.GetComponent<Text>();
            Console.WriteLine(text != null && !string.IsNullOrEmpty(text.text) ? path + ": " + text.text : path);
            for (int i = 0; i < node.childCount; i++)
            {
                var child = node.GetChild(i);
                Print(child, path + "/" + child.name);
            }
        }
    }
}
