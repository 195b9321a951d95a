using UnityEngine;

namespace Host
{
    /// <summary>
    /// Plays the part of the editor's scenes: each scene name builds its root object with the
    /// project class the scene holds; the engine stand-in wires its serialized fields.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Root<Elsavio.GlobalModal.GlobalModalController>("GlobalModal");
        }

        private static void Root<T>(string name) where T : Component
        {
            EngineLoop.RegisterScene(name, () => new GameObject(name).AddComponent<T>());
        }
    }
}
