/*
 * Renders one chat message: the sender name, a month/day hour:minute timestamp, the message text
 * in two Text fields and the sender's thumbnail; clicking the sender emits their status on
 * OnSelectPlayer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
    public class ChatPiece : MonoBehaviour
    {
        [SerializeField]
        Text txtPlayerName;

        [SerializeField]
        Text txtTime;

        [SerializeField]
        Text txtDummyComment;

        [SerializeField]
        Text txtComment;

        [SerializeField]
        Image imgPlayer;

        [SerializeField]
        BtnCommon btnPlayer;

        public Subject<Elsavio.Core.WebApi.Response.OtherPlayerStatus> OnSelectPlayer = new Subject<Elsavio.Core.WebApi.Response.OtherPlayerStatus>();

        public void SetComment(Elsavio.Core.WebApi.Response.Chat.ChatMessage chatData)
        {
            var baseDate = Constant.UNIX_EPOCH;
            // CreatedAt is a count of seconds added to Constant.UNIX_EPOCH, and the result is
            // shown in the device's local time.
            var time = baseDate.AddSeconds(chatData.CreatedAt).ToLocalTime();
            // Hour and minute are zero-padded to two digits but month and day are not, so 9:05 on
            // March 7 local time becomes "3/7 09:05".
            var hour = (time.Hour >= 10) ? time.Hour.ToString() : "0" + time.Hour.ToString();
            var min = (time.Minute >= 10) ? time.Minute.ToString() : "0" + time.Minute;

            txtPlayerName.text = chatData.Player.Name;
            txtTime.text = time.Month + "/" + time.Day + " " + hour + ":" + min;
            txtDummyComment.text = chatData.Message;
            txtComment.text = chatData.Message;

            imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(chatData.Player.AvatarCharacterID, "thumb_1");
            btnPlayer.OnEnableClick.Subscribe((_) =>
            {
                OnSelectPlayer.OnNext(chatData.Player);
            });
            btnPlayer.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });
        }
    }
}
