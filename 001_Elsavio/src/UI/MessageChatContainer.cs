/*
 * One private conversation window built on AbstractChatUIContainer. Init shows the partner's name,
 * fits the window to its parent and hands the chat handler to the base class. The close button
 * destroys the window, a successful post opens a confirmation alert, and a BlockedException while
 * posting opens a blocked alert after the base handling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Chat;

namespace Elsavio.UI
{
    public class MessageChatContainer : Elsavio.Chat.AbstractChatUIContainer
    {
        [SerializeField]
        Text txtPlayerName;

        [SerializeField]
        BtnCommon btnClose;

        [SerializeField]
        RectTransform rect;

        [SerializeField]
        AlertModal alertDonePost;

        [SerializeField]
        AlertModal alertBlockPost;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                Destroy(gameObject);
            }).AddTo(this);
            btnClose.OnPlaySE.Subscribe((_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            })).AddTo(this);

            OnPost.Subscribe((_) =>
            {
                alertDonePost.OnOpen();
            })
            .AddTo(this);
        }

        protected override void _catchExceptionAtPostChatMessage(BlockedException ex)
        {
            base._catchExceptionAtPostChatMessage(ex);
            alertBlockPost.OnOpen();
        }

        public void Init(IChatHandler chatHandler, string playerName)
        {
            txtPlayerName.text = playerName;
            transform.localScale = new Vector3(1, 1, 1);
            // Zero offsets stretch the rect over its parent's full area once it has been parented.
            rect.offsetMax = new Vector2(0, 0);
            rect.offsetMin = new Vector2(0, 0);
            base.Init(chatHandler);
        }
    }
}
