/*
 * Shows one chat channel and posts to it through the IChatHandler passed to Init. Init wires the
 * post button, the handler's message stream and its polling. Each batch the handler emits goes to
 * _drawChatMessages, which creates a piece only for message IDs not yet on screen and may then
 * tween the content upward. Posting disables the button and shows the processing overlay until a
 * failure or the next loaded batch restores them, and each exception overload picks which alert,
 * if any, opens. Every subscription uses AddTo(this), so each one ends when this component's
 * GameObject is destroyed.
 */
using System;
using System.Collections.Generic;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Chat;
using Elsavio.UI;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using UniLinq;
using Uween;

namespace Elsavio.Chat
{
    public class AbstractChatUIContainer : MonoBehaviour
    {
        [SerializeField]
        private ScrollRect chatScroller;
        [SerializeField]
        private RectTransform chatWrapper;
        [SerializeField]
        private BtnCommon btnPost;
        [SerializeField]
        private InputField inputField;
        [SerializeField]
        private ChatPiece chatPiecePref;
        [SerializeField]
        private MyChatPiece myChatPiecePref;
        /// <summary>
        /// Width handed to SetComment only for the current player's own pieces; other pieces are
        /// set up without it.
        /// </summary>
        [SerializeField]
        private int chatPieceWidth;
        [SerializeField]
        private AlertModal alertLimitationPost;
        [SerializeField]
        private AlertModal alertInputSpecialCharacter;
        [SerializeField]
        private GameObject processing;
        /// <summary>
        /// Re-emits the player status from a piece's OnSelectPlayer, wired only for other players'
        /// messages.
        /// </summary>
        public UniRx.Subject<OtherPlayerStatus> OnOpenPlayerInfo = new UniRx.Subject<OtherPlayerStatus>();
        /// <summary>
        /// Emits true after each successful post, once the one-second delay has passed.
        /// </summary>
        public UniRx.Subject<bool> OnPost = new UniRx.Subject<bool>();

        IChatHandler _chatHandler;

        /// <summary>
        /// Every message drawn so far, in drawing order; it only grows, and its IDs decide what
        /// later batches skip.
        /// </summary>
        List<ChatMessage> _chatMessagesInView = new List<ChatMessage>();


        public virtual void Init(IChatHandler chatHandler)
        {
            _chatHandler = chatHandler;

            btnPost.OnEnableClick.Subscribe(_ => {
                _postChatMessage();
            }).AddTo(this);

            btnPost.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE(2001002);
            }).AddTo(this);

            // Each batch is drawn, then the overlay is hidden and posting re-enabled; after a
            // successful post the controls come back here, since that success branch does not
            // restore them.
            _chatHandler.GetOnLoadChatMessages().Subscribe(cm => {
                _drawChatMessages(cm.ToArray());
                processing.SetActive(false);
                btnPost.SetEnable(true);
            }).AddTo(this);

            // StartPolling receives a factory that turns the interval into a one-shot
            // Observable.Timer; the empty Subscribe activates the observable it returns.
            _chatHandler.StartPolling(pollingInterval => {
                return Observable.Timer(pollingInterval);
            }).Subscribe().AddTo(this);

            // Clear runs on the handler when this GameObject is destroyed, alongside disposal of
            // the other subscriptions.
            this.OnDestroyAsObservable()
                .Subscribe(_ => {
                    _chatHandler.Clear();
                }).AddTo(this);

        }

        void _drawChatMessages(ChatMessage[] chatMessages)
        {
            // Snapshot of already drawn IDs, taken before the loop, so messages added during this
            // call are not in it.
            var oldChatMessageIDs = _chatMessagesInView.ToDictionary((cm) => {
                return cm.ID;
            });

            for (var i=0; i<chatMessages.Length; i++) {
                if (oldChatMessageIDs.ContainsKey(chatMessages[i].ID)) {
                    continue;
                }

                // A message counts as the player's own when its sender ID equals the current
                // PlayerID; own pieces use the other prefab, an x scale of -1 and the configured
                // width.
                if (chatMessages[i].Player.ID == PlayerInfo.Instance.GetPlayerStatus().PlayerID) {
                    var chatPiece = Instantiate(myChatPiecePref);
                    chatPiece.transform.SetParent(chatWrapper.transform);
                    chatPiece.transform.localScale = new Vector2(-1,1);
                    chatPiece.SetComment(chatMessages[i], this.chatPieceWidth);
                } else {
                    var chatPiece = Instantiate(chatPiecePref);
                    chatPiece.transform.SetParent(chatWrapper.transform);
                    chatPiece.transform.localScale = Vector3.one;
                    chatPiece.SetComment(chatMessages[i]);
                    // Only other players' pieces forward taps, through OnOpenPlayerInfo, for as
                    // long as this component lives.
                    chatPiece.OnSelectPlayer.Subscribe(ps => {
                        OnOpenPlayerInfo.OnNext(ps);
                    }).AddTo(this);
                }

                _chatMessagesInView.Add(chatMessages[i]);
            }

            // Compares the batch size with the count shown before it, not with the number just
            // added: 20 shown and a batch of 20 returns here with no scroll, while a batch of 22
            // goes on to the tween.
            if (chatMessages.Length == oldChatMessageIDs.Count || chatWrapper == null) {
                return;
            }

            // TweenNull serves as a 0.8 s wait; the wrapper and viewport sizes are read when it
            // ends, not when the pieces were created.
            TweenNull.Add(gameObject, 0.8f).Then(() => {
                var chatWrapperSize = chatWrapper.sizeDelta.y;
                if (chatWrapperSize - chatScroller.viewport.rect.height > 0) {
                    // Target Y is content height minus half the viewport: content 1000 and
                    // viewport 400 give 1000 - 200 = 800, tweened over 0.6 s; content no taller
                    // than the viewport skips the tween.
                    var diff = chatWrapper.sizeDelta.y - (chatScroller.viewport.rect.height / 2);
                    TweenY.Add(chatWrapper.gameObject, 0.6f, diff).EaseOutQuart();
                }
            });
        }

        private void _postChatMessage()
        {
            // Null or empty text does nothing; whitespace-only text is still posted.
            var message = inputField.text;
            if (string.IsNullOrEmpty(message)) {
                return;
            }

            // Overlay on and button off keep a second post from starting while this one is in
            // flight.
            processing.SetActive(true);
            btnPost.SetEnable(false);
            // Each listed exception is swallowed and ends the stream, so the success branch below
            // never runs for it. Other error types only restore the controls.
            _chatHandler.PostChatMessage(message)
                .CatchIgnore((LimitedException ex) => {
                    _catchExceptionAtPostChatMessage(ex);
                })
                .CatchIgnore((NoAuthorityException ex) => {
                    _catchExceptionAtPostChatMessage(ex);
                })
                .CatchIgnore((InvalidMessageException ex) => {
                    _catchExceptionAtPostChatMessage(ex);
                })
                .CatchIgnore((HasGarbledCharactersException ex) => {
                    _catchExceptionAtPostChatMessage(ex);
                })
                .CatchIgnore((BlockedException ex) => {
                    _catchExceptionAtPostChatMessage(ex);
                })
                .Delay(TimeSpan.FromSeconds(1.0))
                .Subscribe(res => {
                    // Runs one second after the response: the reload brings the new message in
                    // through the load stream, then OnPost fires, the input clears and the
                    // greeting achievement completes. Input text is kept on any failure.
                    _chatHandler.LoadChatMessages();
                    OnPost.OnNext(true);
                    inputField.text = string.Empty;
                    GlobalContainer.GooglePlayGameServiceManager.CompleteAchievementGreeting();
                }, ex => {
                    // Errors not caught above only restore the controls and open no alert.
                    processing.SetActive(false);
                    btnPost.SetEnable(true);
                });
        }

        /// <summary>
        /// Each lambda's static exception type picks the overload at compile time; all restore
        /// overlay and button. Limited and NoAuthority open alertLimitationPost, InvalidMessage and
        /// HasGarbledCharacters open alertInputSpecialCharacter.
        /// </summary>
        protected virtual void _catchExceptionAtPostChatMessage(LimitedException ex)
        {
            processing.SetActive(false);
            btnPost.SetEnable(true);
            alertLimitationPost.OnOpen();
        }
    
        protected virtual void _catchExceptionAtPostChatMessage(NoAuthorityException ex)
        {
            processing.SetActive(false);
            btnPost.SetEnable(true);
            alertLimitationPost.OnOpen();
        }

        protected virtual void _catchExceptionAtPostChatMessage(InvalidMessageException ex)
        {
            processing.SetActive(false);
            btnPost.SetEnable(true);
            alertInputSpecialCharacter.OnOpen();
        }

        protected virtual void _catchExceptionAtPostChatMessage(HasGarbledCharactersException ex)
        {
            processing.SetActive(false);
            btnPost.SetEnable(true);
            alertInputSpecialCharacter.OnOpen();
        }
    
        /// <summary>
        /// Restores the controls only; no alert opens for a blocked post.
        /// </summary>
        protected virtual void _catchExceptionAtPostChatMessage(BlockedException ex)
        {
            processing.SetActive(false);
            btnPost.SetEnable(true);
        }
        
    }
}
