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
            Root<Elsavio.UI.ShopController>("Shop");
            Root<Elsavio.UI.ExpeditionController>("Expedition");
            EngineLoop.RegisterScene("Login", () =>
            {
                var login = new GameObject("Login").AddComponent<Elsavio.Login.LoginController>();
                // RefundPanel relabels the first two options of its account-type dropdown.
                var accountType = login.GetComponentInChildren<Elsavio.Login.RefundPanel>(true).GetComponentsInChildren<UnityEngine.UI.Dropdown>(true)[0];
                accountType.options.Add(new UnityEngine.UI.Dropdown.OptionData());
                accountType.options.Add(new UnityEngine.UI.Dropdown.OptionData());
            });
            EngineLoop.RegisterScene("BattleScene", () =>
            {
                var battle = new GameObject("BattleScene").AddComponent<Elsavio.BattleScene.BattleController>();
                // The raid-boss result has four reward chests (counts 1 to 4 index them), each an icon and a label.
                var raid = battle.GetComponentInChildren<Elsavio.BattleScene.MonoBehaviours.ResultRaidBossUIView>(true);
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                var treasures = raid.GetType().GetField("_treasures", flags);
                var chests = System.Array.CreateInstance(treasures.FieldType.GetElementType(), 4);
                for (var i = 0; i < chests.Length; i++)
                {
                    var chest = System.Activator.CreateInstance(chests.GetType().GetElementType(), true);
                    var go = new GameObject("treasure" + i);
                    go.transform.SetParent(raid.transform, false);
                    chest.GetType().GetField("_treasureIcon", flags).SetValue(chest, go.AddComponent<UnityEngine.UI.Image>());
                    var label = new GameObject("bonusText");
                    label.transform.SetParent(go.transform, false);
                    chest.GetType().GetField("_bonusText", flags).SetValue(chest, label.AddComponent<UnityEngine.UI.Text>());
                    chests.SetValue(chest, i);
                }
                treasures.SetValue(raid, chests);
            });
        }

        private static void Root<T>(string name) where T : Component
        {
            EngineLoop.RegisterScene(name, () => new GameObject(name).AddComponent<T>());
        }
    }
}
