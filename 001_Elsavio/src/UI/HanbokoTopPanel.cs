/*
 * Fills the event top panel from the index response. SetHanbokoTopPanel always refreshes the daily
 * boost characters. While the event is open, it shows the current standing through SetSituation.
 * Once TimeHandler.UnixTime reaches ClosedAt, it instead hides round, standing and buttons and
 * shows the closed text. Boost banners are requested once per panel, guarded by isSetBoostImage,
 * while thumbnails are rebuilt on every call.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Event;
using Elsavio.Core.WebApi.Response.Event.HanbokoEvent;
using Elsavio.Core.Game.Character;

namespace Elsavio.UI
{
    public class HanbokoTopPanel : MonoBehaviour
    {
        private const byte MAX_BOOST_CHARACTER_BANNER_NUM = 2;

        [SerializeField]
        private Text txtRoundNum;

        [SerializeField]
        private Text txtFooterRoundNum;

        [SerializeField]
        private Text txtTeamAPoint;

        [SerializeField]
        private Text txtTeamBPoint;

        [SerializeField]
        private Text txtTotalDefeatNum;

        [SerializeField]
        private Text txtOwnForces;

        [SerializeField]
        private GameObject teamABar;

        [SerializeField]
        private GameObject feverWrapper;

        [SerializeField]
        private GameObject roundWrapper;

        [SerializeField]
        private GameObject situationBarWrapper;

        [SerializeField]
        private GameObject btnWrapper;

        [SerializeField]
        private GameObject closedText;

        [SerializeField]
        private GameObject summaryWrapper;

        [SerializeField]
        private Image[] imgDailyBoostCharacterList;

        /// <summary>
        /// Set inside the banner subscription, after the banners arrive.
        /// </summary>
        private bool isSetBoostImage;

        /// <summary>
        /// Reads only the last entry of each activity array, whose Day is shown as the round
        /// number, so both arrays must be non-empty.
        /// </summary>
        private void SetSituation(IndexResponse data)
        {
            HanbokoEventForceActivityResponse userActivity;
            HanbokoEventForceActivityResponse anotherActivity;
            var teamRatio = 1.0f;

            // Whichever entry has ForceID 1 lands in userActivity, so userActivity always holds
            // team A's figures and anotherActivity team B's; txtOwnForces names the side the
            // user's own force is on.
            if (data.MyForceActivities[data.MyForceActivities.Length - 1].ForceID == 1)
            {
                userActivity = data.MyForceActivities[data.MyForceActivities.Length - 1];
                anotherActivity = data.OtherForceActivities[data.OtherForceActivities.Length - 1];

                txtOwnForces.text = GlobalContainer.LocalizationManager.GetText("Event.Hanboko.Noun.TeamA");
            }
            else
            {
                userActivity = data.OtherForceActivities[data.OtherForceActivities.Length - 1];
                anotherActivity = data.MyForceActivities[data.MyForceActivities.Length - 1];

                txtOwnForces.text = GlobalContainer.LocalizationManager.GetText("Event.Hanboko.Noun.TeamB");
            }

            txtRoundNum.text = userActivity.Day.ToString();
            txtFooterRoundNum.text = userActivity.Day.ToString();
            txtTotalDefeatNum.text = (userActivity.DefeatRaidBossNum + anotherActivity.DefeatRaidBossNum).ToString();

            // Same bar rule as the record rows: 0 and 0 give 0.5, 0 against any positive count
            // gives 0, and otherwise A over A plus B, e.g. 2 and 6 give 0.25.
            if (userActivity.DefeatRaidBossNum == 0)
            {
                if (anotherActivity.DefeatRaidBossNum == 0)
                {
                    teamRatio = 0.5f;
                }
                else
                {
                    teamRatio = 0f;
                }
            }
            else
            {
                teamRatio = (float)userActivity.DefeatRaidBossNum / (float)(userActivity.DefeatRaidBossNum + anotherActivity.DefeatRaidBossNum);
            }

            txtTeamAPoint.text = userActivity.DefeatRaidBossNum.ToString();
            txtTeamBPoint.text = anotherActivity.DefeatRaidBossNum.ToString();

            teamABar.transform.localScale = new Vector3(teamRatio, 1, 1);

            // feverWrapperの表示切替
            feverWrapper.SetActive(data.IsFeverTime);
        }

        private void SetBoostCharacter(IndexResponse data, uint eventID)
        {
            // ↓ここから、キャラクター画像を非表示→キャラクラ画像表示処理
            for (int i = 0, dailynum = imgDailyBoostCharacterList.Length; i < dailynum; i++)
            {
                imgDailyBoostCharacterList[i].gameObject.SetActive(false);
            }

            // Fills at most as many slots as exist; extra character ids are ignored.
            for (int i = 0, dailyboostnum = Mathf.Min(data.TodayDailyBoostCharacterIDs.Length, imgDailyBoostCharacterList.Length); i < dailyboostnum; i++)
            {
                var masterData = GlobalContainer.MasterManager.CharacterMaster.Get(data.TodayDailyBoostCharacterIDs[i]);
                var tagSet = new CharacterTagSet(masterData.TagFlags);
                // The thumbnail key is thumb_ plus the skin level derived from the character's
                // initial evolution level and its IsDeca tag.
                var skin = new Skin(masterData.InitialEvolutionLevel, tagSet.IsDeca);
                var skinLevel = skin.GetSkinLevel();
                imgDailyBoostCharacterList[i].sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(data.TodayDailyBoostCharacterIDs[i], string.Format("thumb_{0}", skinLevel));
                imgDailyBoostCharacterList[i].gameObject.SetActive(true);
            }
            // ↑ここまで、キャラクター画像を非表示→キャラクラ画像表示処理
            if (isSetBoostImage) return;

            // Banners are only requested while none have arrived yet; the thumbnails above are
            // still refreshed on every call.
            GlobalContainer.BannerFactory.BuildEventBoostCharacterUIImage(eventID, MAX_BOOST_CHARACTER_BANNER_NUM)
                .Subscribe(banners =>
                {
                    isSetBoostImage = true;

                    // Walking backwards and putting each banner at sibling index 1 leaves them in
                    // their original order just after the first child. For banners b0 and b1, b1
                    // goes to 1, then b0 takes 1 and pushes b1 to 2.
                    for (int i = banners.Length - 1; i > -1; i--)
                    {
                        banners[i].transform.SetParent(summaryWrapper.transform);
                        banners[i].transform.localScale = new Vector3(1, 1, 1);
                        banners[i].transform.SetSiblingIndex(1);
                    }
                });
        }

        public void SetHanbokoTopPanel(IndexResponse data, EventNotice eventNotice)
        {
            SetBoostCharacter(data, eventNotice.EventID);

            // ClosedAt is compared as a unix time; once the clock reaches it, the standing is not
            // drawn at all.
            if (GlobalContainer.TimeHandler.UnixTime < eventNotice.ClosedAt)
            {
                SetSituation(data);
            }
            else
            {
                roundWrapper.SetActive(false);
                situationBarWrapper.SetActive(false);
                btnWrapper.SetActive(false);
                closedText.SetActive(true);
            }
        }
    }
}
