/*
 * Fills the caption from a CharacterInfo, moves it to the given position, and shows it.
 * HideCaption only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// キャラクターの説明の吹き出し。押された位置に名前、レベル、昇格段階とボスの印を出す。
    /// </summary>
    public class CaptionCharacter : MonoBehaviour
    {
        /// <summary>
        /// Only Name, Lv, PromotionLevel and IsBoss are read here.
        /// </summary>
        public class CharacterInfo
        {
            public string Name;
            public int Lv;
            public int PromotionLevel;
            public byte SkinLevel;
            public uint ID;
            public bool IsBoss;
            public int Index;
        }

        [SerializeField] Text txtName;
        [SerializeField] Text txtLevel;
        [SerializeField] Text txtPromotionLevel;
        [SerializeField] GameObject bossLabel;

        public void ShowCaption(CharacterInfo info, Vector3 position)
        {
            txtName.text = info.Name;
            txtLevel.text = info.Lv.ToString();
            txtPromotionLevel.text = info.PromotionLevel.ToString();
            bossLabel.SetActive(info.IsBoss);
            // Moved before activation, so the caption never shows at its previous position.
            transform.position = position;
            gameObject.SetActive(true);
        }

        public void HideCaption()
        {
            gameObject.SetActive(false);
        }
    }
}
