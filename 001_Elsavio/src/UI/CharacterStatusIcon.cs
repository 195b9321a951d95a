/*
 * Fills a small character icon: the thumbnail from the character's asset bundle, level, promotion
 * suffix, one active star per evolution level, and the deca mark.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// キャラクターの小さなアイコン: 絵、レベル、進化の星、昇格段階、デカの印。
    /// </summary>
    public class CharacterStatusIcon : MonoBehaviour
    {
        public class CharacterData
        {
            public uint CharacterID;
            public ushort Level;
            public byte EvolutionLevel;
            public byte PromotionLevel;
            public bool IsDeca;
        }

        [SerializeField] Image imgCharacter;
        [SerializeField] Text txtLevel;
        [SerializeField] Text txtPromotionLevel;
        [SerializeField] GameObject[] evolutionStarList;
        [SerializeField] GameObject decaMark;

        public void SetInfo(CharacterData data)
        {
            imgCharacter.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(data.CharacterID, "thumb_1");
            txtLevel.text = data.Level.ToString();
            // A promotion level of 0 shows nothing, and 2 shows "+2".
            txtPromotionLevel.text = data.PromotionLevel > 0 ? "+" + data.PromotionLevel : string.Empty;
            // Example: evolution level 2 with five stars shows the first two. Levels above the
            // star count light every star.
            for (int i = 0; i < evolutionStarList.Length; i++)
            {
                evolutionStarList[i].SetActive(i < data.EvolutionLevel);
            }
            decaMark.SetActive(data.IsDeca);
        }
    }
}
