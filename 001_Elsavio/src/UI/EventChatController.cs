/*
 * Drives the event chat panel. Init wires the button, back-button and guild panel events, the
 * first open builds the event chat, and player info panels spawn private message windows. OpenChat
 * and CloseChat tween the input field and scroller in opposite orders.
 */
using UnityEngine;
using Elsavio.Chat;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Event.HanbokoEvent;
using System;
using UniRx;

namespace Elsavio.UI
{
	public class EventChatController : MonoBehaviour
	{
		[SerializeField]
		EventChatContainer eventChatContainer;

		[SerializeField]
		MessageChatContainer messageChatContainerPref;

		[SerializeField]
		GuildPlayerInfoPanel guildPlayerInfoPanel;

		[SerializeField]
		GuildInfoPanel guildInfoPanel;

		[SerializeField]
		private BtnCommon btnChat;

		[SerializeField]
		private BtnCommon btnCloseChat;

		[SerializeField]
		GameObject chatScroller;

		[SerializeField]
		GameObject inputFieldContainer;

		[SerializeField]
		Canvas canvas;

		[SerializeField]
		GameObject overlay;

		float inputFieldWith;
		float chatScrollerHeight;
		float offset = 64f;
		/// <summary>
		/// isChatOpen changes only when a tween chain finishes; isInitChat makes InitEventChat run
		/// once; requestingGuild holds the guild from OnRequestGuild until OnCancelRequest clears
		/// it.
		/// </summary>
		bool isChatOpen = false;
		bool isInitChat = false;
		Elsavio.Core.WebApi.Response.Guild.Guild requestingGuild = null;

		public EventChatController ()
		{
		}

		public void Init (uint eventID, IndexResponse data)
		{
			if (btnChat == null) {
				return;
			}

			// Sizes read once here set CloseChat's targets; e.g. a width of 500 with offset 64
			// sends the input field to -564.
			inputFieldWith = inputFieldContainer.GetComponent<RectTransform> ().sizeDelta.x;
			chatScrollerHeight = chatScroller.GetComponent<RectTransform> ().sizeDelta.y;

			btnChat.OnEnableClick.Subscribe (_ => {
				if (isChatOpen) {
					CloseChat ();
				} else {
					OpenChat ();
					// The chat handler and force name are built on the first open, not in Init.
					if (!isInitChat) {
						InitEventChat (eventID, data);
					}
				}
			});

			btnChat.OnPlaySE.Subscribe (_ => {
				SoundController.Instance.PlaySE (2001001);
			});

			btnCloseChat.OnEnableClick.Subscribe (_ => {
				CloseChat ();
			});

			btnCloseChat.OnPlaySE.Subscribe (_ => {
				SoundController.Instance.PlaySE (2001001);
			});

			if (guildInfoPanel != null) {
				guildInfoPanel.OnRequestGuild.Subscribe (guild => {
					requestingGuild = guild;
				});

				guildInfoPanel.OnCancelRequest.Subscribe (_ => {
					requestingGuild = null;
				});
			}

			if (guildPlayerInfoPanel != null) {
				guildPlayerInfoPanel.OnOpenGuild
					.Subscribe (guild => {
					bool isRequested = requestingGuild != null && requestingGuild.ID == guild.ID;
					guildInfoPanel.SetGuildInfo (guild, isRequested);
					guildInfoPanel.Open ();
				});

				guildPlayerInfoPanel.OnOpenMessage.Subscribe (playerStatus => {
					CreateMessageChat (playerStatus);
				});
			}

			// AddTo ties this subscription to the controller's lifetime; the back button closes
			// the chat only while it is open.
			BackButtonController.Instance.OnCloseModal.Subscribe (_ => {
				if (!isChatOpen){
					return;
				}

				CloseChat ();
				SoundController.Instance.PlaySE (2001003);
			}).AddTo (this);
		}

		void InitEventChat (uint eventID, IndexResponse data)
		{
			EventChatHandler chatHandler = GlobalContainer.ChatManager.GetEventChatHandler (eventID);
			string forceName = string.Empty;
			isInitChat = true;

			// The force comes from the last entry in MyForceActivities: ForceID 1 gives the TeamA
			// name, any other ID gives TeamB.
			if (data.MyForceActivities [data.MyForceActivities.Length - 1].ForceID == 1) {
				forceName = GlobalContainer.LocalizationManager.GetText ("Event.Hanboko.Noun.TeamA");
			} else {
				forceName = GlobalContainer.LocalizationManager.GetText ("Event.Hanboko.Noun.TeamB");
			}
			eventChatContainer.Init (chatHandler, forceName);

			eventChatContainer.OnOpenPlayerInfo.Subscribe (playerStatus => {
				guildPlayerInfoPanel.Open (playerStatus.ID, false);
			});
		}

		void CreateMessageChat (Elsavio.Core.WebApi.Response.OtherPlayerStatus playerStatus)
		{
			PrivateChatHandler chatHandler = GlobalContainer.ChatManager.GetPrivateChatHandler (playerStatus.ID);
			// Each message request creates a new window under the canvas, and its player-info
			// subscription is disposed with that window's GameObject.
			MessageChatContainer messageChatContainer = Instantiate (messageChatContainerPref);

			messageChatContainer.transform.SetParent (canvas.transform);
			messageChatContainer.Init (chatHandler, playerStatus.Name);
			messageChatContainer.OnOpenPlayerInfo.Subscribe (ps => {
				guildPlayerInfoPanel.Open (ps.ID, true);
			}).AddTo (messageChatContainer.gameObject);
		}

		/// <summary>
		/// The input field moves first, then the scroller eases in; isChatOpen turns true only
		/// after both tweens, while the sorting order, overlay and modal state change at once.
		/// </summary>
		void OpenChat ()
		{
			canvas.sortingOrder = 25;
			overlay.SetActive (true);
			TweenX.Add (inputFieldContainer, 0.12f, -offset)
			.Then (() => {
				Cubic.EaseInCubic (TweenY.Add (chatScroller, 0.1f, chatScrollerHeight + offset))
				.Then (() => {
					isChatOpen = true;
				});
			});

			BackButtonController.Instance.IsModalOpen (true);
		}

		void CloseChat ()
		{
			// Reverses OpenChat: the scroller moves first, then the input field, and only at the
			// end is the sorting order set back to 6, the overlay hidden and the modal state
			// cleared.
			TweenY.Add (chatScroller, 0.1f, -offset)
			.Then (() => {
				Cubic.EaseInCubic (TweenX.Add (inputFieldContainer, 0.12f, -inputFieldWith - offset))
				.Then (() => {
					isChatOpen = false;
					canvas.sortingOrder = 6;
					overlay.SetActive (false);
					BackButtonController.Instance.IsModalOpen (false);
				});
			});
		}
	}
}
