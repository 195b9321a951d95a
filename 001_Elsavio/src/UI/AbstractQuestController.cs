/*
 * Shared flow for a quest list window. A subclass supplies the list and reward calls and a hook
 * that runs after each rebuild, and calls SetUp, Load and Open itself. Load fetches the list into
 * quests and rebuilds one piece per quest. Claiming a reward shows a processing overlay, posts the
 * claim, and either shows the not-open alert or swaps in the returned quest. In the second case it
 * appends any newly opened quest, rebuilds, shows the reward modal and refreshes the player
 * status. isOpen gates the back button so it only closes a visible window.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Elsavio.Core.WebApi.Response.Quest;

namespace Elsavio.UI
{
    /// <summary>
    /// クエスト一覧の共通部分: 一覧を読んで並べ、達成したクエストの報酬を受け取る。受け取ったら返ってきた状態と
    /// 新しく開いたクエストで並べ直し、報酬モーダルを出して所持を読み直す。期間外なら知らせるだけ。
    /// 開閉するのは questWindow で、この部品自体は閉じている間も動いている。
    /// </summary>
    public abstract class AbstractQuestController : MonoBehaviour
    {
        [SerializeField] GameObject questWindow;
        [SerializeField] GameObject questWrapper;
        [SerializeField] QuestPiece questPiecePref;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] GetRewardModal getRewardModal;
        [SerializeField] AlertModal alertNotOpen;
        [SerializeField] GameObject processing;

        /// <summary>
        /// Working copy of the list. Claims update it in place, and _build redraws from it.
        /// </summary>
        protected List<Core.WebApi.Response.Quest.Quest> quests = new List<Core.WebApi.Response.Quest.Quest>();
        /// <summary>
        /// True from Open until the closing fade ends.
        /// </summary>
        private bool isOpen;

        /// <summary>
        /// Subclasses choose which list endpoint to call.
        /// </summary>
        protected abstract IObservable<ListResponse> _list();
        /// <summary>
        /// Subclasses choose which reward endpoint to call.
        /// </summary>
        protected abstract IObservable<ReceiveRewardResponse> _receiveReward(uint questId);
        /// <summary>
        /// Runs after every rebuild.
        /// </summary>
        protected abstract void _onLoad();

        protected void SetUp()
        {
            // The close button closes the window. Its sound is played separately, through
            // OnPlaySE.
            btnClose.OnEnableClick.Subscribe(_ => Close());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            // The back button is shared app-wide, so it closes only while this window is open.
            // AddTo ends the subscription when this component is destroyed.
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        protected void Load()
        {
            _list().Subscribe(res =>
            {
                // Replaces the whole working list with the server's list, then redraws.
                quests = res.Quests.ToList();
                _build();
            }).AddTo(this);
        }

        protected void Open()
        {
            isOpen = true;
            questWindow.SetActive(true);
            // Fades in from fully transparent to opaque over 0.1 s.
            TweenA.Add(questWindow, 0.1f, 1f).From(0f);
            // Tells the back button controller that a modal is open.
            BackButtonController.Instance.IsModalOpen(true);
        }

        private void Close()
        {
            // isOpen stays true until the 0.1 s fade-out ends, so a back press during the fade can
            // start another Close.
            TweenA.Add(questWindow, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                questWindow.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }

        private void _build()
        {
            foreach (Transform t in questWrapper.transform)
            {
                // Destroy takes effect at the end of the frame, so old pieces remain children
                // until then.
                Destroy(t.gameObject);
            }
            foreach (var quest in quests)
            {
                // A local copy for the closure, so each piece claims its own quest.
                var data = quest;
                var piece = Instantiate(questPiecePref);
                piece.transform.SetParent(questWrapper.transform);
                piece.transform.localScale = Vector3.one;
                piece.SetQuest(data);
                // The piece reports a claim back here with the quest it was built from.
                piece.OnReceive.Subscribe(_ => _receive(data));
            }
            _onLoad();
        }

        private void _receive(Core.WebApi.Response.Quest.Quest quest)
        {
            processing.SetActive(true);
            _receiveReward(quest.ID).Subscribe(res =>
            {
                processing.SetActive(false);
                // A quest outside its period changes nothing. The overlay is hidden and only the
                // alert is shown.
                if (res.QuestError != null && res.QuestError.IsNotOpen)
                {
                    alertNotOpen.OnOpen();
                    return;
                }
                // Puts the server's updated quest at the old one's position, keeping the list
                // order.
                quests[quests.IndexOf(quest)] = res.Quest;
                if (res.NewQuest != null)
                {
                    // A newly opened quest goes to the end of the list.
                    quests.Add(res.NewQuest);
                }
                _build();
                // The modal uses the rewards and text of the quest object from before the claim.
                getRewardModal.OpenModal(quest.Rewards, GlobalContainer.LocalizationManager.GetText(quest.TextKey));
                // Reloads the player's status, since the reward changed it.
                PlayerInfo.Instance.UpdatePlayerStatus();
            }).AddTo(this);
        }
    }
}
