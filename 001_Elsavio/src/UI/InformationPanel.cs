/*
 * A clickable list row, derived from BtnCommon, for one information entry. SetPanel stores the
 * entry's ID, read state and category, shows its date, its unread or unreceived icon and a
 * category label, and subscribes its own click handler. The first click on an unread row marks it
 * read. For Reward or Present entries it then raises OnReceiveReward with the ID; for other
 * entries it raises OnReadInformation with the category. The controller listens to these subjects.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UniRx;

using Elsavio.Core.Game.Information;

namespace Elsavio.UI
{
	public class InformationPanel : BtnCommon
	{
		[SerializeField] private Text txtTitle;
		[SerializeField] private Text txtDate;
		[SerializeField] private GameObject iconUnread;
		[SerializeField] private GameObject iconUnreceived;
		[SerializeField] private GameObject labelImportant;
		[SerializeField] private GameObject labelEvent;
		[SerializeField] private GameObject labelCampaign;
		[SerializeField] private GameObject labelApology;
		[SerializeField] private GameObject labelPresent;
		[SerializeField] private GameObject labelGacha;

		public UniRx.Subject<InformationCategory> OnReadInformation = new UniRx.Subject<InformationCategory>();
		public UniRx.Subject<bool> OnBulkRead = new UniRx.Subject<bool>();
		public UniRx.Subject<uint> OnReceiveReward = new UniRx.Subject<uint>();

		private uint informationID;
		private bool isRead;
		private InformationCategory category;

		private void ReceiveReward()
		{
			iconUnreceived.SetActive(false);
			OnReceiveReward.OnNext(informationID);
		}

		private void SetHasRead()
		{
			isRead = true;
			iconUnread.SetActive(false);

			// Reward and Present entries are claimed on reading instead of raising a read event.
			if (category == InformationCategory.Reward || category == InformationCategory.Present){
				ReceiveReward();
			} else {
				OnReadInformation.OnNext(category);
			}

		}

		public uint GetInformationID()
		{
			return informationID;
		}

		/// <summary>
		/// Reward and Present rows are left untouched, so they stay unclaimed until they are
		/// clicked one by one.
		/// </summary>
		public void SetHasBulkRead()
		{
			if (category == InformationCategory.Reward || category == InformationCategory.Present) {
				return;
			}

			isRead = true;
			iconUnread.SetActive(false);
			OnBulkRead.OnNext(true);
		}

		public void SetPanel(Elsavio.Core.WebApi.Response.Information.Information informationData, int index)
		{
			// OpenedAt is taken as seconds after Constant.UNIX_EPOCH and converted to local time.
			// The date is shown as year/month/day without zero padding.
			DateTime jsTime = Constant.UNIX_EPOCH.AddSeconds(informationData.OpenedAt).ToLocalTime();

			id = index;
			informationID = informationData.ID;
			isRead = informationData.HasReadInformation;
			category = informationData.Category;
			txtTitle.text = GlobalContainer.LocalizationManager.GetText(informationData.TitleTextKey);
			txtDate.text = jsTime.Year + "/" + jsTime.Month + "/" + jsTime.Day;

			if (!isRead) {
				if (category == InformationCategory.Reward || category == InformationCategory.Present) {
					iconUnreceived.SetActive(true);
				} else {
					iconUnread.SetActive(true);
				}
			}

			switch (informationData.Category) {
				case InformationCategory.Important:
					labelImportant.SetActive(true);
					break;
				case InformationCategory.Event:
					labelEvent.SetActive(true);
					break;
				case InformationCategory.Campaign:
					labelCampaign.SetActive(true);
					break;
				case InformationCategory.Apology:
					labelApology.SetActive(true);
					break;
				case InformationCategory.Reward:
					labelApology.SetActive(true);
					break;
				case InformationCategory.Present:
					labelPresent.SetActive(true);
					break;
			}

			// isRead is checked at click time, so once SetHasRead or SetHasBulkRead has run, later
			// clicks do nothing here.
			OnEnableClick.Subscribe(_ => {
				if (!isRead) {
					SetHasRead();
				}
			});
		}
	}
}
