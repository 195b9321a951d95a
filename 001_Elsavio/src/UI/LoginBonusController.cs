/*
 * Fetches the login bonus list and queues its bonuses, passing the lucky-box purchase state to its
 * panel and noting whether today's box was received. Each close shows the next bonus, with its
 * character animation and that day's reward. When the queue is empty, it either plays the
 * lucky-box receipt, whose close raises OnPlayOpeningEffect, or raises it directly. isLoad is set
 * once the list arrives, even if empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.LoginBonus;

namespace Elsavio.UI
{
    /// <summary>
    /// ログインボーナス。Init でサーバの一覧を読み (ボーナスが無くても isLoad は立つ)、福袋にその購入状態を渡し、一件ずつキャラクターの登場と
    /// その日の報酬を見せる。今日の福袋を受け取っていれば続けてその受け取りを見せる。それを閉じたとき、最後のボーナスを閉じたとき、
    /// または見せるものが無いとき OnPlayOpeningEffect を流す。
    /// </summary>
    public class LoginBonusController : MonoBehaviour
    {
        private const float APPEAR_TIME = 1f;

        [SerializeField] GameObject bonusPanel;
        [SerializeField] StartUpLoginBonusCharacter character;
        [SerializeField] Text txtTitle;
        [SerializeField] Text txtDay;
        [SerializeField] SellItem todayReward;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] LuckyBoxPanel luckyBoxPanel;

        public Subject<bool> OnPlayOpeningEffect = new Subject<bool>();

        public bool isLoad { get; private set; }

        private readonly Queue<LoginBonus> _bonuses = new Queue<LoginBonus>();
        private bool _isReceivedLuckyBox;

        public void Init()
        {
            btnClose.OnEnableClick.Subscribe(_ => _showNext());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            // Closing the lucky box after its receipt animation is the other path that raises
            // OnPlayOpeningEffect.
            luckyBoxPanel.OnCloseAfterGetAnimation.Subscribe(_ => OnPlayOpeningEffect.OnNext(true)).AddTo(this);

            GlobalContainer.WebApiRequester.Get<ListResponse>("LoginBonus/List").Subscribe(res =>
            {
                // A null bonus list is treated as empty, so the flow goes straight to the lucky
                // box or the opening effect.
                foreach (var bonus in res.LoginBonuses ?? new LoginBonus[0])
                {
                    _bonuses.Enqueue(bonus);
                }
                luckyBoxPanel.Init(res.BoughtPurchaseBox, res.DaysLeftPurchaseBoxRight);
                _isReceivedLuckyBox = res.ReceivedPurchaseBox;
                // The flag is set before the first bonus is shown, once the reply arrives.
                isLoad = true;
                _showNext();
            }).AddTo(this);
        }

        private void _showNext()
        {
            if (_bonuses.Count == 0)
            {
                bonusPanel.SetActive(false);
                if (_isReceivedLuckyBox)
                {
                    // The opening effect is not raised here. It waits for the lucky-box panel to
                    // close after its animation.
                    StartCoroutine(_playLuckyBox());
                    return;
                }
                OnPlayOpeningEffect.OnNext(true);
                return;
            }
            var bonus = _bonuses.Dequeue();
            txtTitle.text = GlobalContainer.LocalizationManager.GetText(bonus.TextKey);
            txtDay.text = bonus.CurrentNum.ToString();
            todayReward.gameObject.SetActive(false);
            // The close button stays disabled until _play has shown the reward, so a bonus cannot
            // be skipped mid-animation.
            btnClose.SetEnable(false);
            bonusPanel.SetActive(true);
            // The day's reward is the one whose Num equals the day count, so day 3 picks the
            // reward with Num 3. If none matches, null leaves the reward slot hidden.
            StartCoroutine(_play(bonus.Rewards.FirstOrDefault(reward => reward.Num == bonus.CurrentNum)));
        }

        /// <summary>
        /// 福袋の受け取りはプレイヤーのジェムに足すので、プレイヤーを読み終えてから見せる。
        /// </summary>
        private IEnumerator _playLuckyBox()
        {
            while (!PlayerInfo.Instance.isLoad)
            {
                yield return null;
            }
            luckyBoxPanel.PlayGetAnimation();
        }

        /// <summary>
        /// 出したキャラクターの Start を一フレーム待ってから登場させ、その後に受け取りの動きと報酬を見せて閉じられるようにする。
        /// </summary>
        private IEnumerator _play(LoginBonusReward reward)
        {
            yield return null;
            character.PlayAppearAnimation();
            yield return new WaitForSeconds(APPEAR_TIME);
            character.PlayGetAnimation();
            if (reward != null)
            {
                todayReward.gameObject.SetActive(true);
                todayReward.SetSellItem(reward.PossessionObject);
            }
            // Re-enabling the close button lets the next tap move on through _showNext.
            btnClose.SetEnable(true);
        }
    }
}
