/*
 * Fills one private-message row from a PrivateChat and sends the row's player through
 * OnSelectPlayer when its open button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.UI
{
    /// <summary>
    /// One conversation in the private message list: the other player and the last message.
    /// Tapping it hands the player to the list, which opens the conversation.
    /// </summary>
    public class MessageListPanel : MonoBehaviour
    {
        [SerializeField]
        Image imgPlayer;

        [SerializeField]
        Text txtPlayerName;

        [SerializeField]
        Text txtTime;

        [SerializeField]
        Text txtComment;

        [SerializeField]
        BtnCommon btnOpen;

        public Subject<OtherPlayerStatus> OnSelectPlayer = new Subject<OtherPlayerStatus>();

        public void SetMessage(PrivateChat privateChat)
        {
            var player = privateChat.Player;
            // The avatar picture is the thumb_1 sprite from the bundle of the avatar character's
            // ID.
            imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(player.AvatarCharacterID, "thumb_1");
            txtPlayerName.text = player.Name;
            var time = Constant.UNIX_EPOCH.AddSeconds(privateChat.LastGroupChatMessagedAt).ToLocalTime();
            // Shows month/day without leading zeros and a 24-hour time, such as "3/5 09:07".
            txtTime.text = time.Month + "/" + time.Day + " " + time.ToString("HH:mm");
            // A conversation with no last message shows an empty comment.
            txtComment.text = privateChat.ChatMessage != null ? privateChat.ChatMessage.Message : string.Empty;

            // AddTo ties these subscriptions to this component, so they end when it is destroyed.
            btnOpen.OnEnableClick.Subscribe(_ => OnSelectPlayer.OnNext(player)).AddTo(this);
            btnOpen.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001)).AddTo(this);
        }
    }
}
