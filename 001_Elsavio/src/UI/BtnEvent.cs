/*
 * Sets up the event entry button from server event notices. SetEventBtn keeps the notices whose
 * display window covers the current server time, and SetEventState picks the active, closed or
 * fever marker and the event scene to load.
 */
using UnityEngine;
using System;
using UniRx;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Event;
using Elsavio.Core.WebApi.Response.Event.HanbokoEvent;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using Elsavio.Core.Game.Event;
using Elsavio.Event.HanbokoEvent;
using Elsavio.Event.ArenaEvent;
using EventType = Elsavio.Core.Game.Event.EventType;

namespace Elsavio.UI
{
	public class BtnEvent : BtnLoadLevel
	{
		[SerializeField]
		GameObject activeObject;

		[SerializeField]
		GameObject closedObject;

		[SerializeField]
		GameObject feverObject;

		public BtnEvent ()
		{
		}

		/// <summary>
		/// Shows activeObject while the time is at or before ClosedAt, and closedObject after it;
		/// e.g. with OpenedAt 100, ClosedAt 200, DisappearedAt 300 and time 250, closedObject is
		/// shown.
		/// </summary>
		void SetEventState (EventNotice notice)
		{
			uint unixTime = GlobalContainer.TimeHandler.UnixTime;

			if (unixTime <= notice.ClosedAt) {
				activeObject.SetActive (true);
				if (notice.EventType == EventType.Hanboko) {
					Elsavio.Event.HanbokoEvent.WebApiRequester.Index (notice.EventID)
						.Do (data => {
							// The response arrives later, and a destroyed Unity object compares
							// equal to null, so this skips UI that no longer exists.
							if (activeObject == null) {
								return;
							}
							if (data.IsFeverTime) {
								activeObject.SetActive (false);
								feverObject.SetActive (true);
							}
						})
						.Subscribe (_ => {
						});
				} else if (notice.EventType == EventType.Arena) {
					Elsavio.Event.ArenaEvent.WebApiRequester.Index (notice.EventID)
						.Do (data => {
							if (activeObject == null) {
								return;
							}
							if (data.IsFeverTime) {
								activeObject.SetActive (false);
								feverObject.SetActive (true);
							}
						})
						.Subscribe (_ => {
						});
				}
			} else {
				closedObject.SetActive (true);
			}

			// Runs whether the event is open or closed; a Hanboko button appears only for players
			// in a guild, and each later matching notice calls SetSceneName again.
			if (notice.EventType == EventType.Hanboko) {
				SetSceneName ("Hanboko");
				if (PlayerInfo.Instance.GetPlayerStatus ().GuildID.HasValue) {
					gameObject.SetActive (true);
				}
			} else if (notice.EventType == EventType.Arena) {
				SetSceneName ("EventArena");
				gameObject.SetActive (true);
			}
		}

		public void SetEventBtn (EventNotice[] eventNotices)
		{
			uint unixTime = GlobalContainer.TimeHandler.UnixTime;

			foreach (EventNotice notice in eventNotices) {
				if (unixTime >= notice.OpenedAt && unixTime < notice.DisappearedAt) {
					SetEventState (notice);
				}
			}
		}
	}
}
