/*
 * A tabbed arena event ranking panel. SetRanking fills it from a GetRankingSummaryResponse,
 * OpenRanking shows it on the first tab with a fade-in, and CloseRanking fades it out. SetRanking
 * rebuilds two lists of EventArenaRankingPiece instances, one for top rankers and one for rivals.
 * Each piece is wired to open EventArenaPlayerInfoPanel for its player in the given event and
 * department. The isOpen flag is shared by the open and close methods and the back-button
 * subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response.Player;
using Elsavio.Core.WebApi.Response.Ranking;
using Elsavio.Core.Game.Ranking;
using System;

namespace Elsavio.UI
{
    public class EventArenaRankingPanel : MonoBehaviour
    {

        [SerializeField]
        private BtnCommon[] tabList;

        [SerializeField]
        private GameObject[] contentList;

        [SerializeField]
        private Text txtPlayerName;

        [SerializeField]
        private Text txtPlayerLevel;

        [SerializeField]
        private Text txtMyRank;

        [SerializeField]
        private Text txtDepartmentName;

        [SerializeField]
        private Image imgPlayer;

        [SerializeField]
        private EventArenaRankingPiece arenaRankingPiecePref;

        [SerializeField]
        private GameObject top50Wrapper;

        [SerializeField]
        private GameObject myRankWrapper;

        [SerializeField]
        private GameObject noRankingTop50;

        [SerializeField]
        private GameObject noRankingMyRank;

        [SerializeField]
        private EventArenaPlayerInfoPanel arenaPlayerInfoPanel;

        [SerializeField]
        private BtnCommon btnOverlay;

        /// <summary>
        /// Set true in OpenRanking and set false only when the CloseRanking fade ends.
        /// </summary>
        private bool isOpen;

        void Start()
        {
            for (int i = 0, max = tabList.Length; i < max; i++)
            {
                // SwitchTab uses the int each tab's click stream emits as the index of the content
                // to show.
                tabList[i].OnEnableClick.Subscribe(SwitchTab);
                tabList[i].OnPlaySE.Subscribe(_ =>
                {
                    SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU);
                });
            }
            btnOverlay.OnEnableClick.Subscribe(_ =>
            {
                CloseRanking();
            });
            btnOverlay.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });
            // This runs on every OnCloseModal emission, so the isOpen check keeps a closed panel
            // from reacting. AddTo(this) ends the subscription when this component is destroyed.
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen)
                {
                    return;
                }

                CloseRanking();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        /// <summary>
        /// Walks contentList and uses the same index into tabList, so tabList must be at least as
        /// long. Example: with three tabs, index 1 selects tab 1 and shows content 1, and deselects
        /// and hides tabs 0 and 2. An index outside the range leaves every tab deselected and every
        /// content hidden.
        /// </summary>
        private void SwitchTab(int index)
        {
            for (int i = 0, max = contentList.Length; i < max; i++)
            {
                bool isChange = (index == i);
                tabList[i].SetSelect(isChange);
                contentList[i].SetActive(isChange);
            }
        }

        private void SetOwnData()
        {
            uint avaterChaID = PlayerInfo.Instance.GetPlayerStatus().AvatarCharacterID;
            txtPlayerName.text = PlayerInfo.Instance.GetPlayerStatus().Name;
            txtPlayerLevel.text = PlayerInfo.Instance.GetPlayerStatus().Level.ToString();
            // An avatar ID of 0, the only uint below 1, falls back to character 101 so a thumbnail
            // is always loaded.
            if (avaterChaID < 1)
            {
                avaterChaID = 101;
            }
            imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(avaterChaID, "thumb_1");
        }

        /// <summary>
        /// ランキングをセットする
        /// </summary>
        public void SetRanking(GetRankingSummaryResponse rankData, uint eventID, byte department, string departmentName)
        {
            txtDepartmentName.text = departmentName;
            SetOwnData();
            // A null OwnRanking shows "-" instead of a rank number.
            txtMyRank.text = rankData.OwnRanking == null ? "-" : rankData.OwnRanking.Rank.ToString();

            // Unity's Destroy removes the old pieces only at frame end, and destroying a piece
            // also ends the subscriptions tied to it by AddTo.
            foreach (Transform child in top50Wrapper.transform)
            {
                Destroy(child.gameObject);
            }

            foreach (Transform child in myRankWrapper.transform)
            {
                Destroy(child.gameObject);
            }


            if (rankData.TopRankers != null && rankData.TopRankers.Length > 0)
            {
                foreach (PlayerRanking playerArenaData in rankData.TopRankers)
                {
                    EventArenaRankingPiece arenaRankingPiece = Instantiate(arenaRankingPiecePref);
                    // SetParent keeps world scale by default, which can change the local scale;
                    // resetting it to one makes the piece follow the wrapper's scale.
                    arenaRankingPiece.transform.SetParent(top50Wrapper.transform);
                    arenaRankingPiece.transform.localScale = Vector3.one;
                    arenaRankingPiece.SetRankData(playerArenaData);
                    // The lambda captures this iteration's playerArenaData, so each piece opens
                    // its own player's info.
                    arenaRankingPiece.OnEnableClick.Subscribe(_ =>
                    {
                        arenaPlayerInfoPanel.Open(playerArenaData.PlayerStatus.ID, eventID, department);
                    }).AddTo(arenaRankingPiece);
                    arenaRankingPiece.OnPlaySE.Subscribe(_ =>
                    {
                        SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU);
                    }).AddTo(arenaRankingPiece);
                }
                noRankingTop50.SetActive(false);
            }
            else
            {
                noRankingTop50.SetActive(true);
            }

            // Rivals fill myRankWrapper the same way; a null or empty array shows the no-ranking
            // placeholder instead.
            if (rankData.Rivals != null && rankData.Rivals.Length > 0)
            {
                foreach (PlayerRanking playerArenaData in rankData.Rivals)
                {
                    EventArenaRankingPiece arenaRankingPiece = Instantiate(arenaRankingPiecePref);
                    arenaRankingPiece.transform.SetParent(myRankWrapper.transform);
                    arenaRankingPiece.transform.localScale = Vector3.one;
                    arenaRankingPiece.SetRankData(playerArenaData);
                    arenaRankingPiece.OnEnableClick.Subscribe(_ =>
                    {
                        arenaPlayerInfoPanel.Open(playerArenaData.PlayerStatus.ID, eventID, department);
                    }).AddTo(arenaRankingPiece);
                    arenaRankingPiece.OnPlaySE.Subscribe(_ =>
                    {
                        SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU);
                    }).AddTo(arenaRankingPiece);
                }
                noRankingMyRank.SetActive(false);
            }
            else
            {
                noRankingMyRank.SetActive(true);
            }
        }

        /// <summary>
        /// ランキングパネルを開く
        /// </summary>
        public void OpenRanking()
        {
            // Resets to the first tab on every open, and sets isOpen before activation so the back
            // button can close the panel during the fade-in.
            SwitchTab(0);
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0);
            BackButtonController.Instance.IsModalOpen(true);
        }

        /// <summary>
        /// ランキングパネルを閉じる
        /// </summary>
        public void CloseRanking()
        {
            // isOpen and the back-button modal flag stay set until the 0.1-second fade ends.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
