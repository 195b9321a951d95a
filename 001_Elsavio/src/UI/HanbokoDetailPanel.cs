/*
 * Extends the boss detail panel for this event. After the base Start runs, it requests the raid
 * boss state and copies the ranking, logs and tag set into bossBattleData. It shows a tribe
 * restriction label when one applies, then calls SetInfo. SetFever is called from outside to
 * reveal the fever label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Character;
using Elsavio.Event.HanbokoEvent;

namespace Elsavio.UI
{
    public class HanbokoDetailPanel : BossDetailPanel
    {
        [SerializeField]
        private GameObject feverLabel;

        [SerializeField]
        private GameObject labelEnableTribe;

        [SerializeField]
        private Image imgEmblem;

        /// <summary>
        /// Indexed 0, 1 and 2 for the human, demon and ham restriction emblems, in that order.
        /// </summary>
        [SerializeField]
        private Sprite[] emblemList;

        [SerializeField]
        private Text txtEnable;

        public override void Start()
        {
            base.Start();

            // Side effects live in Do and the Subscribe handler is empty, so the subscription is
            // only there to run the pipeline.
            WebApiRequester.ShowRaidBoss(bossBattleData.eventID.Value, bossBattleData.GuildRaidBossId)
                .Do(data =>
                {
                    var localizationManager = GlobalContainer.LocalizationManager;

                    // Empty or null TagFlags yields a null tag set, which stores null on
                    // bossBattleData and skips the restriction label.
                    CharacterTagSet tagSet = !String.IsNullOrEmpty(data.RaidBoss.TagFlags) ? new CharacterTagSet(data.RaidBoss.TagFlags) : null;

                    bossBattleData.DamageRanking = data.DamageRanking;
                    bossBattleData.Logs = data.Logs;
                    bossBattleData.TagFlags = tagSet;

                    // Only the first matching tag in human, demon, ham order is shown, and
                    // defeated bosses never get a label. With no match, the label is left as it
                    // was.
                    if (tagSet != null && !bossBattleData.IsDefeated)
                    {
                        if (tagSet.HasTag(CharacterTag.HANBOKO_HUMAN_RESTRICTION))
                        {
                            imgEmblem.sprite = emblemList[0];
                            txtEnable.text = localizationManager.GetText("Character.Tribe.Human") + localizationManager.GetText("UI.Noun.Limit");
                            labelEnableTribe.SetActive(true);
                        }
                        else if (tagSet.HasTag(CharacterTag.HANBOKO_DEMON_RESTRICTION))
                        {
                            imgEmblem.sprite = emblemList[1];
                            txtEnable.text = localizationManager.GetText("Character.Tribe.Demon") + localizationManager.GetText("UI.Noun.Limit");
                            labelEnableTribe.SetActive(true);
                        }
                        else if (tagSet.HasTag(CharacterTag.HANBOKO_HAM_RESTRICTION))
                        {
                            imgEmblem.sprite = emblemList[2];
                            txtEnable.text = localizationManager.GetText("Character.Tribe.Ham") + localizationManager.GetText("UI.Noun.Limit");
                            labelEnableTribe.SetActive(true);
                        }
                    }

                    SetInfo();
                })
                .Subscribe(
                _ =>
                {

                });
        }

        public void SetFever()
        {
            feverLabel.SetActive(true);
        }
    }
}
