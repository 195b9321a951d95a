/*
 * Shows the arena ranking as a two-tab modal. SetRanking fills the player's own header and
 * rebuilds the rows of both tabs from one GetRankingResponse, and OpenRanking shows the panel with
 * tab 0 selected. Each row is an ArenaRankingPiece whose tap opens arenaPlayerInfoPanel as a child
 * modal. The back button therefore closes that panel first and this modal on the next press.
 */
using Elsavio.Core.WebApi.Response.Arena;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// アリーナのランキング。タブ 0 が上位 (TopRankers)、タブ 1 が自分のすぐ上 (UpperRankers)。
    /// 行を押すとその相手の情報を開く。
    /// </summary>
    public class ArenaRankingPanel : MonoBehaviour
    {
        /// <summary>
        /// tabList and contentList are parallel: tab i shows content i, and SwitchTab walks
        /// contentList.Length, so tabList needs at least that many entries.
        /// </summary>
        [SerializeField] BtnCommon[] tabList;
        [SerializeField] GameObject[] contentList;
        [SerializeField] Text txtPlayerName;
        [SerializeField] Text txtPlayerLevel;
        [SerializeField] Text txtMyRank;
        [SerializeField] ArenaRankingPiece arenaRankingPiecePref;
        [SerializeField] GameObject topRankersWrapper;
        [SerializeField] GameObject upperRankersWrapper;
        [SerializeField] ArenaPlayerInfoPanel arenaPlayerInfoPanel;
        [SerializeField] BtnCommon btnOverlay;

        bool isOpen;

        void Start()
        {
            foreach (var tab in tabList)
            {
                // SwitchTab takes the int the tab button emits as the tab index.
                tab.OnEnableClick.Subscribe(SwitchTab);
                tab.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU));
            }
            btnOverlay.OnEnableClick.Subscribe(_ => CloseRanking());
            btnOverlay.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                CloseRanking();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        /// <summary>
        /// An index outside the range deselects every tab and hides every content, e.g. index 2
        /// with two tabs.
        /// </summary>
        void SwitchTab(int index)
        {
            for (int i = 0; i < contentList.Length; i++)
            {
                tabList[i].SetSelect(i == index);
                contentList[i].SetActive(i == index);
            }
        }

        public void SetRanking(GetRankingResponse data)
        {
            txtPlayerName.text = data.PlayerArena.Name;
            txtPlayerLevel.text = data.PlayerArena.Level.ToString();
            txtMyRank.text = data.PlayerArena.Rank.HasValue ? data.PlayerArena.Rank.ToString() : "-";
            SetRows(topRankersWrapper, data.TopRankers);
            SetRows(upperRankersWrapper, data.UpperRankers);
        }

        void SetRows(GameObject wrapper, PlayerArena[] rankers)
        {
            // Old rows are destroyed first so repeated SetRanking calls do not stack rows; Unity
            // removes them at the end of the frame.
            foreach (Transform child in wrapper.transform)
            {
                Destroy(child.gameObject);
            }
            foreach (var ranker in rankers ?? new PlayerArena[0])
            {
                // Each row's click handler captures its own ranker data.
                var data = ranker;
                var piece = Instantiate(arenaRankingPiecePref);
                piece.transform.SetParent(wrapper.transform);
                // SetParent keeps the world scale, so the local scale is set back to 1 to fit the
                // row into the layout.
                piece.transform.localScale = Vector3.one;
                piece.gameObject.SetActive(true);
                piece.SetRankData(data);
                // AddTo(piece) ties the subscriptions to the row, so destroying the row on the
                // next SetRanking disposes them.
                piece.OnEnableClick.Subscribe(_ => arenaPlayerInfoPanel.Open(data)).AddTo(piece);
                piece.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU)).AddTo(piece);
            }
        }

        public void OpenRanking()
        {
            // Every opening starts on the top-ranker tab.
            SwitchTab(0);
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseRanking()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
