/*
 * Fills one quest row and exposes its receive button through the OnReceive subject. The row sends
 * no request itself.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.Quest;

namespace Elsavio.UI
{
    /// <summary>
    /// クエストの一行: 文言、進み (目標で頭打ち)、達成していれば押せる受け取りボタン、受取済みの印。
    /// </summary>
    public class QuestPiece : MonoBehaviour
    {
        [SerializeField] Text txtTitle;
        [SerializeField] Text txtProgress;
        [SerializeField] BtnCommon btnReceive;
        [SerializeField] GameObject iconReceived;

        public Subject<bool> OnReceive = new Subject<bool>();

        public void SetQuest(Core.WebApi.Response.Quest.Quest quest)
        {
            txtTitle.text = GlobalContainer.LocalizationManager.GetText(quest.TextKey);
            // Progress is capped at the target, e.g. CurrentNum 12 with TargetNum 10 shows
            // "10/10".
            txtProgress.text = Math.Min(quest.CurrentNum, quest.TargetNum) + "/" + quest.TargetNum;
            // The button is enabled only in Achieved, and the received mark shows only in
            // Received, so other states show neither.
            btnReceive.SetEnable(quest.State == QuestState.Achieved);
            iconReceived.SetActive(quest.State == QuestState.Received);
            btnReceive.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005));
            btnReceive.OnEnableClick.Subscribe(_ => OnReceive.OnNext(true));
        }
    }
}
