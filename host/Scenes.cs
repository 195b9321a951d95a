using System;
using System.Reflection;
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
            EngineLoop.RegisterScene("Gacha", () =>
            {
                var gacha = new GameObject("Gacha").AddComponent<Elsavio.UI.GachaController>();
                // One slot per GachaType (13), per tab (7), per detail slot (9) and per VIP alert (5); a button's id is its slot.
                foreach (var field in new[] { "btnGachaList", "btnCloseConfirmList", "confirmPanelList" })
                {
                    Parts(gacha, field, 13, field != "confirmPanelList");
                }
                foreach (var field in new[] { "tabList", "gachaPanelList", "gachaCommentList" })
                {
                    Parts(gacha, field, 7, true);
                }
                Parts(gacha, "btnDetailList", 9, true);
                Parts(gacha, "vipGachaAlertList", 5, true);
                // Shown by the code when their moment comes (the event and lucky-bag tabs when such entries exist).
                foreach (var field in new[] { "gachaResult", "detailPanel", "notEnoughGoldAlert", "notEnoughMedalAlert", "notEnoughCoinAlert", "notEnoughTicketModal", "notOpenModal", "processing", "characterContainer", "gachaCommentWrappr" })
                {
                    var part = Field(gacha, field).GetValue(gacha);
                    (part as GameObject ?? ((Component)part).gameObject).SetActive(false);
                }
                var tabs = (Elsavio.BtnCommon[])Field(gacha, "tabList").GetValue(gacha);
                tabs[5].gameObject.SetActive(false);
                tabs[6].gameObject.SetActive(false);
            });
        }

        private static FieldInfo Field(Component owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        /// <summary>
        /// Fills an array field the prefab fills: count children named after the field and slot, each button's id its slot.
        /// </summary>
        private static void Parts(Component owner, string name, int count, bool active)
        {
            var field = Field(owner, name);
            var type = field.FieldType.GetElementType();
            var parts = Array.CreateInstance(type, count);
            for (int i = 0; i < count; i++)
            {
                var go = new GameObject(name + i);
                go.transform.SetParent(owner.transform, false);
                go.SetActive(active);
                var part = type == typeof(GameObject) ? (object)go : go.AddComponent(type);
                if (part is Elsavio.BtnCommon)
                {
                    ((Elsavio.BtnCommon)part).id = i;
                }
                parts.SetValue(part, i);
            }
            field.SetValue(owner, parts);
        }

        private static void Root<T>(string name) where T : Component
        {
            EngineLoop.RegisterScene(name, () => new GameObject(name).AddComponent<T>());
        }
    }
}
