/*
 * Runs the slide-in chat overlay with guild, world and private-message tabs. Init wires the toggle
 * button, close button, back button, tabs and info panels, and must run before anything opens; it
 * does nothing if btnChat is unassigned. Guild chat is set up on the first open and world chat on
 * the first visit to its tab, while the message list reloads on every visit. Each private
 * conversation gets a newly instantiated MessageChatContainer. isChatOpen changes only when an
 * open or close tween chain finishes, and SetNoticeMessage plays a timed sequence of notice
 * pieces.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Elsavio.Chat;
using Elsavio.Core.Game.Guild;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Chat;
using UniRx;
using Uween;

namespace Elsavio.UI
{
    public class GuildChatController : MonoBehaviour
    {
        [SerializeField]
        GuildChatContainer guildChatContainer;

        [SerializeField]
        WorldChatContainer worldChatContainer;

        [SerializeField]
        MessageChatContainer messageChatContainerPref;

        [SerializeField]
        MessageListController messageListController;

        [SerializeField]
        GuildPlayerInfoPanel guildPlayerInfoPanel;

        [SerializeField]
        GuildInfoPanel guildInfoPanel;

        [SerializeField]
        BtnCommon btnChat;

        [SerializeField]
        BtnCommon btnCloseChat;

        [SerializeField]
        GameObject chatScroller;

        [SerializeField]
        GameObject inputFieldContainer;

        [SerializeField]
        Canvas canvas;

        [SerializeField]
        BtnCommon[] tabList;

        [SerializeField]
        GameObject[] contentList;

        [SerializeField]
        GameObject[] inputList;

        [SerializeField]
        GameObject overlay;

        [SerializeField]
        GameObject noticePieceWrapper;

        //通知アイコン
        [SerializeField]
        GameObject iconNotice;

        [SerializeField]
        NoticeChatPiece noticeChatPiecePref;

        /// <summary>
        /// Width of the input field container, read once in Init; CloseChat slides the container to
        /// minus this width minus offset, so width 600 and offset 64 give x = -664, against -64
        /// when open.
        /// </summary>
        float inputFieldWith;
        readonly float offset = 64;
        float chatScrollerHeight;
        /// <summary>
        /// Flips only in the last tween callback of OpenChat or CloseChat, so clicks or back
        /// presses during a tween see the previous state.
        /// </summary>
        bool isChatOpen = false;
        bool isInitGuildChat = false;
        bool isInitWorldChat = false;
        /// <summary>
        /// Tab positions in tabList, contentList and inputList that SwitchTab treats specially:
        /// world chat at 1 and the message list at 2.
        /// </summary>
        readonly int worldChatBtnIndex = 1;
        readonly int messageBtnIndex = 2;
        /// <summary>
        /// Guild the player has a pending join request for, as reported by guildInfoPanel; it is
        /// compared by ID when a guild is opened from the player info panel.
        /// </summary>
        Core.WebApi.Response.Guild.Guild requestingGuild = null;
        List<GameObject> noticeList = new List<GameObject>();

        public void Init(Core.WebApi.Response.Guild.Guild guildData)
        {
            if (btnChat == null) return;

            // Sizes are read here, before any tween moves the elements, and reused as reference
            // positions for every open and close.
            inputFieldWith = inputFieldContainer.GetComponent<RectTransform>().sizeDelta.x;
            chatScrollerHeight = chatScroller.GetComponent<RectTransform>().sizeDelta.y;
            btnChat.OnEnableClick.Subscribe(_ =>
            {
                //Modalではないので通知アイコンがおさえられていたら消す
                if (iconNotice != null && iconNotice.activeSelf)
                {
                    iconNotice.SetActive(false);
                }

                if (isChatOpen) CloseChat();
                else
                {
                    OpenChat();
                    // Guild chat is set up on the first open only; later opens keep the container
                    // as it was initialised.
                    if (!isInitGuildChat) InitGuildChat(guildData);
                }
            });
            btnChat.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            btnCloseChat.OnEnableClick.Subscribe(_ =>
            {
                CloseChat();
            });
            btnCloseChat.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            //Tab設定
            foreach (var t in tabList)
            {
                // The value a tab's click emits is used as the tab index, so it has to match that
                // tab's position in all three arrays.
                t.OnEnableClick.Subscribe(SwitchTab);
                t.OnPlaySE.Subscribe((_) =>
                {
                    SoundController.Instance.PlaySE(2001001);
                });
            }
            //Setup
            if (tabList.Length > 0) SwitchTab(0);

            //チャット画面を開く
            if (messageListController != null)
            {
                messageListController.OnOpenMessage.Subscribe((playerStatus) =>
                {
                    CreateMessageChat(playerStatus);
                });
            }

            if (guildInfoPanel != null)
            {
                //ギルドへの参加申請状態
                guildInfoPanel.OnRequestGuild.Subscribe((guild) => requestingGuild = guild);
                guildInfoPanel.OnCancelRequest.Subscribe((_) => requestingGuild = null);
            }

            if (guildPlayerInfoPanel != null)
            {
                //所属ギルドを開く
                guildPlayerInfoPanel.OnOpenGuild.Subscribe((guild) =>
                {
                    // A guild counts as requested only if its ID equals the pending request's ID;
                    // with no pending request this is false.
                    var isRequested = requestingGuild != null && requestingGuild.ID == guild.ID;
                    guildInfoPanel.SetGuildInfo(guild, isRequested);
                    guildInfoPanel.Open();
                });

                guildPlayerInfoPanel.OnOpenMessage.Subscribe((playerStatus) =>
                {
                    CreateMessageChat(playerStatus);
                });
            }

            //戻るボタンを押したらチャット画面を閉じる
            BackButtonController.Instance.OnCloseModal.Subscribe((_) =>
            {
                // Acts only while the chat counts as open, so a back press during the opening
                // tweens is ignored.
                if (!isChatOpen) return;
                CloseChat();
                SoundController.Instance.PlaySE(2001003);
            })
            .AddTo(this);
        }

        void InitGuildChat(Core.WebApi.Response.Guild.Guild guildData)
        {
            isInitGuildChat = true;
            guildChatContainer.Init(GlobalContainer.ChatManager.GuildChatHandler, guildData);
            guildChatContainer.OnOpenPlayerInfo.Subscribe((playerStatus) =>
            {
                // Player info opened from guild or world chat passes false as the second argument,
                // while message chat windows pass true.
                guildPlayerInfoPanel.Open(playerStatus.ID, false);
            });
        }

        void InitWorldChat()
        {
            isInitWorldChat = true;
            worldChatContainer.Init(GlobalContainer.ChatManager.GlobalChatHandler);
            worldChatContainer.OnOpenPlayerInfo.Subscribe((playerStatus) =>
            {
                guildPlayerInfoPanel.Open(playerStatus.ID, false);
            });
        }

        void LoadMessageList()
        {
            messageListController.SetMessageList();
        }

        //メッセージ用チャット画面を作る
        void CreateMessageChat(Core.WebApi.Response.OtherPlayerStatus playerStatus)
        {
            // Each call creates a new window parented to the chat canvas, so opening the same
            // player twice yields two windows.
            var chatHandler = GlobalContainer.ChatManager.GetPrivateChatHandler(playerStatus.ID);
            var messageChatContainer = Instantiate(messageChatContainerPref);

            messageChatContainer.transform.SetParent(canvas.transform);
            messageChatContainer.Init(chatHandler, playerStatus.Name);

            // This subscription is disposed when the window's GameObject is destroyed, which its
            // close button does.
            messageChatContainer.OnOpenPlayerInfo.Subscribe(ps =>
            {
                guildPlayerInfoPanel.Open(ps.ID, true);
            }).AddTo(messageChatContainer.gameObject);
        }

        void SwitchTab(int index)
        {
            //Tab切り替え
            for (int i = 0, max = tabList.Length; i < max; i++)
            {
                // contentList and inputList are indexed with the same i, so each needs at least as
                // many entries as tabList.
                tabList[i].SetSelect(i == index);
                contentList[i].SetActive(i == index);
                inputList[i].SetActive(i == index);
            }
            if (!isInitWorldChat && index == worldChatBtnIndex) InitWorldChat();
            // World chat is initialised once, but the message list is fetched again on every
            // switch to its tab, including repeated clicks.
            if (index == messageBtnIndex) LoadMessageList();
        }

        void OpenChat()
        {
            // The canvas sorting order is raised to 25 while open and set back to 6 when the close
            // sequence finishes; the overlay follows the same timing.
            canvas.sortingOrder = 25;
            overlay.SetActive(true);
            // The input field tweens to x = -offset over 0.12 s, then the scroller tweens to y =
            // height + offset over 0.1 s; CloseChat runs the reverse order, to y = -offset and
            // then x = -width - offset.
            TweenX.Add(inputFieldContainer, 0.12f, -offset).Then(() =>
            {
                TweenY.Add(chatScroller, 0.1f, chatScrollerHeight + offset).Then(() =>
                {
                    isChatOpen = true;
                }).EaseInCubic();
            });

            //Modal状態に設定
            BackButtonController.Instance.IsModalOpen(true);
        }

        void CloseChat()
        {
            TweenY.Add(chatScroller, 0.1f, -offset).Then(() =>
            {
                TweenX.Add(inputFieldContainer, 0.12f, -inputFieldWith - offset).Then(() =>
                {
                    isChatOpen = false;
                    canvas.sortingOrder = 6;
                    overlay.SetActive(false);
                    // Modal state is cleared only after both close tweens finish, whereas OpenChat
                    // sets it at once.
                    BackButtonController.Instance.IsModalOpen(false);
                }).EaseInCubic();
            });
        }

        public void SetNotice()
        {
            // Shows the chat button's notice icon, which the next click on btnChat hides.
            iconNotice.SetActive(true);

            //メッセージリストにも通知アイコンをいれる
            if (messageListController != null)
            {
                messageListController.SetNotice();
            }
        }

        void StartNoticeView(int index)
        {
            // The list is captured so that pending 1.5 s callbacks stop once SetNoticeMessage has
            // replaced noticeList.
            var list = noticeList;
            list[index].SetActive(true);
            // Each piece is visible for 1.5 s and hidden before the next is shown; three pieces
            // started 2 s after SetNoticeMessage appear at 2, 3.5 and 5 s, and the last hides at
            // 6.5 s.
            TweenNull.Add(list[index], 1.5f).Then(() =>
            {
                if (list != noticeList) return;
                list[index].SetActive(false);
                if (index < list.Count - 1) StartNoticeView(index + 1);
            });
        }

        //ギルド新着メッセージをセットする
        public void SetNoticeMessage(string[] messageList)
        {
            // Pieces from earlier calls are destroyed and noticeList is replaced, so each call
            // shows only its own pieces.
            foreach (var old in noticeList) Destroy(old);
            noticeList = new List<GameObject>();
            foreach (var message in messageList)
            {
                var piece = Instantiate(noticeChatPiecePref);
                piece.transform.SetParent(noticePieceWrapper.transform);
                piece.transform.localScale = Vector3.one;
                piece.transform.localPosition = Vector3.zero;
                // Pieces start hidden and are revealed one at a time by StartNoticeView.
                piece.gameObject.SetActive(false);
                noticeList.Add(piece.gameObject);

                piece.SetComment(message);
            }

            // After 2 s the sequence starts from index 0 of this call's pieces, unless a later
            // call has replaced them.
            var list = noticeList;
            TweenNull.Add(gameObject, 2f).Then(() =>
            {
                if (list == noticeList && list.Count > 0) StartNoticeView(0);
            });
        }
    }
}
