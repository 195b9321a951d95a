/*
 * Shows a character's details during battle in a panel that switches between an empty view and a
 * filled view. OpenCharacterInfo activates the panel in the empty view. SelectCharacter then reads
 * master data and localized text to fill in the name, level, promotion, score, evolution stars and
 * skills, and switches to the filled view. Start wires the two buttons: each publishes on its
 * subject and then hides the panel. The go-to button sends the ID stored by the last
 * SelectCharacter call, which is zero if no call was made.
 */
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response.Master;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
    public class BattleCharacterInfoPanel : MonoBehaviour
    {
        /// <summary>
        /// Publishes true on each close click, before the panel deactivates itself.
        /// </summary>
        public Subject<bool> OnCloseCharacterInfo = new Subject<bool>();
        public Subject<uint> OnGoToCharacter = new Subject<uint>();

        [SerializeField]
        BtnCommon btnCloseCharacterInfo;
        [SerializeField]
        BtnCommon btnGoToCharacterList;
        [SerializeField]
        GameObject unselectWrapper;
        [SerializeField]
        GameObject selectWrapper;
        [SerializeField]
        Text txtCharacterName;
        [SerializeField]
        Text txtCharacterLevel;
        [SerializeField]
        Text txtPromotionName;
        [SerializeField]
        GameObject[] evolutionStarList;
        [SerializeField]
        GameObject[] skillWrapperList;
        [SerializeField]
        Text[] txtSkillNameList;
        [SerializeField]
        Text[] txtSkillLevelList;
        [SerializeField]
        Text txtCharacterScore;

        /// <summary>
        /// Written only by SelectCharacter and read by the go-to button handler.
        /// </summary>
        uint characterID;

        // Use this for initialization
        void Start()
        {
            // Each handler publishes before calling SetActive(false), so subscribers run while the
            // panel is still active.
            btnCloseCharacterInfo.OnEnableClick.Subscribe(_ =>
            {
                OnCloseCharacterInfo.OnNext(true);
                gameObject.SetActive(false);
            });
            btnCloseCharacterInfo.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            });
            btnGoToCharacterList.OnEnableClick.Subscribe(_ =>
            {
                OnGoToCharacter.OnNext(characterID);
                gameObject.SetActive(false);
            });
            btnGoToCharacterList.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001005);
            });
        }

        public void SelectCharacter(Game.CharacterStatus status)
        {
            var m = GlobalContainer.MasterManager;
            var l = GlobalContainer.LocalizationManager;

            Core.WebApi.Response.Master.Character characterMaster = m.CharacterMaster.Get(status.CharacterID);

            characterID = status.CharacterID;
            txtCharacterName.text = l.GetText(characterMaster.TextKey + ".Name");
            txtCharacterLevel.text = status.Level.ToString();
            txtPromotionName.text = l.GetText("Character.Promotion.Level" + status.PromotionLevel);
            // The "#,0" format groups thousands, so a score of 1234567 shows as "1,234,567"
            // followed by a carriage return.
            txtCharacterScore.text = string.Format("{0:#,0}\r", (int)status.Score);

            for (int i = 0, max = evolutionStarList.Length; i < max; i++)
            {
                // Lights the first EvolutionLevel stars: with level 3 and five stars, indices 0 to
                // 2 show and 3 to 4 hide.
                evolutionStarList[i].SetActive(i < status.EvolutionLevel);
            }

            for (int i = 0, max = skillWrapperList.Length; i < max; i++)
            {
                // Slot i unlocks once the promotion level reaches the rank stored under key i+1,
                // so zero-based slots map to one-based rank keys.
                bool existSkill = status.PromotionLevel >= Constant.PROMOTION_RANK_MAP[(byte)(i + 1)];
                if (existSkill)
                {
                    // Each of the first four slots reads its own ActionID field, so slot i shows
                    // ActionID(i+1).
                    if (i == 0)
                    {
                        txtSkillNameList[i].text = l.GetText(m.CharacterMaster.GetAction(characterMaster.ActionID1).TextKey + ".Name");
                    }
                    else if (i == 1)
                    {
                        txtSkillNameList[i].text = l.GetText(m.CharacterMaster.GetAction(characterMaster.ActionID2).TextKey + ".Name");
                    }
                    else if (i == 2)
                    {
                        txtSkillNameList[i].text = l.GetText(m.CharacterMaster.GetAction(characterMaster.ActionID3).TextKey + ".Name");
                    }
                    else if (i == 3)
                    {
                        txtSkillNameList[i].text = l.GetText(m.CharacterMaster.GetAction(characterMaster.ActionID4).TextKey + ".Name");
                    }

                    // Uses the same i+1 offset as the rank lookup.
                    txtSkillLevelList[i].text = status.ActionLevels[i + 1].ToString();
                    skillWrapperList[i].SetActive(true);
                }
                else
                {
                    // Locked slots are hidden rather than cleared, so any earlier text stays on
                    // them.
                    skillWrapperList[i].SetActive(false);
                }
            }
            unselectWrapper.SetActive(false);
            selectWrapper.SetActive(true);
        }

        public void OpenCharacterInfo()
        {
            // Resets to the empty view so the previous character's details stay hidden until
            // SelectCharacter runs again.
            unselectWrapper.SetActive(true);
            selectWrapper.SetActive(false);
            this.gameObject.SetActive(true);
        }
    }
}
