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
            Root<Elsavio.UI.ContactController>("Contact");
            EngineLoop.RegisterScene("Login", () =>
            {
                var login = new GameObject("Login").AddComponent<Elsavio.Login.LoginController>();
                // RefundPanel relabels the first two options of its account-type dropdown.
                var accountType = login.GetComponentInChildren<Elsavio.Login.RefundPanel>(true).GetComponentsInChildren<UnityEngine.UI.Dropdown>(true)[0];
                accountType.options.Add(new UnityEngine.UI.Dropdown.OptionData());
                accountType.options.Add(new UnityEngine.UI.Dropdown.OptionData());
            });
            Root<Elsavio.UI.ShopController>("Shop");
            Root<Elsavio.UI.ExpeditionController>("Expedition");
        }

        private static void Root<T>(string name) where T : Component
        {
            EngineLoop.RegisterScene(name, () => new GameObject(name).AddComponent<T>());
        }
    }
}
