/*
 * Builds the list of private conversations and forwards the chosen partner on OnOpenMessage, which
 * GuildChatController turns into a message window. SetMessageList hides the notice icon, shows the
 * spinner, destroys the old rows and fills new ones when the chat manager returns; SetNotice turns
 * the icon back on. Start wires the block settings button, when assigned, to open the block list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.UI
{
    public class MessageListController : MonoBehaviour
    {
        [SerializeField]
        GameObject messageListWrapper;

        [SerializeField]
        MessageListPanel messageListPanelPref;

        [SerializeField]
        BtnCommon btnBlockSetting;

        [SerializeField]
        MessageBlockListPanel messageBlockListPanel;

        //通知アイコン
        [SerializeField]
        GameObject iconNotice;

        [SerializeField]
        GameObject processing;

        public Subject<Core.WebApi.Response.OtherPlayerStatus> OnOpenMessage = new Subject<Core.WebApi.Response.OtherPlayerStatus>();

        void Start()
        {
            if (btnBlockSetting != null)
            {
                btnBlockSetting.OnEnableClick.Subscribe((_) =>
                {
                    messageBlockListPanel.OpenBlockList();
                });
                btnBlockSetting.OnPlaySE.Subscribe((_) =>
                {
                    SoundController.Instance.PlaySE(2001001);
                });
            }

        }

        public void SetMessageList()
        {
            iconNotice.SetActive(false);
            processing.SetActive(true);

            // Old rows are removed before the request is sent, so nothing is listed until the
            // result arrives.
            foreach (Transform n in messageListWrapper.transform) GameObject.Destroy(n.gameObject);
            GlobalContainer.ChatManager.PrivateChatList().Do(privateChats =>
            {
                processing.SetActive(false);
                foreach (var privateChat in privateChats.PrivateChats)
                {
                    var panel = Instantiate(messageListPanelPref);
                    panel.transform.SetParent(messageListWrapper.transform);
                    panel.transform.localScale = Vector3.one;

                    panel.SetMessage(privateChat);
                    // Row selection subscriptions are disposed with this controller rather than
                    // with the row.
                    panel.OnSelectPlayer.Subscribe((ps) =>
                    {
                        OnOpenMessage.OnNext(ps);
                    })
                    .AddTo(this);
                }
            }).Subscribe(_ => { });
        }

        public void SetNotice()
        {
            iconNotice.SetActive(true);
        }
    }
}
