/*
 * Runs the in-game information window. Init reloads dynamic localized text, fetches the entry list
 * from the web API, counts unread entries and unread Present or Reward entries, and turns on the
 * notice icons. The first OpenInformation or OpenDefaultInformation builds one row panel and one
 * hidden detail view for each stored entry. Selecting a panel slides its detail in. Panel events
 * come back here to send read flags, claim rewards and lower the shared unread count.
 * OpenDefaultInformation waits for Init's response, then opens on the first unread reward entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

using Elsavio.Core.Game.Information;

namespace Elsavio.UI
{
	public class InformationController : MonoBehaviour
	{
		[SerializeField] private ScrollRect informationPanelScroller;
		[SerializeField] private GameObject informationPanelWrapper;
		[SerializeField] private GameObject informationDetailWrapper;
		[SerializeField] private InformationPanel informationPanelPref;
		[SerializeField] private InformationDetail informationDetailPref;
		[SerializeField] private Text txtUnreadNum;
		[SerializeField] private GameObject alertNoInformation;
		[SerializeField] private BtnCommon btnInformation;
		[SerializeField] private BtnCommon btnBulkRead;
		[SerializeField] private BtnCommon btnClose;
		[SerializeField] private GameObject iconNotice;
		[SerializeField] private GameObject iconUnReceivedNotice;
		[SerializeField] private Text txtNoticeNum;
		[SerializeField] private GetRewardModal getRewardModal;
		[SerializeField] private GameObject processing;

		/// <summary>
		/// Emits true when the default-open flow ends: either a window opened by
		/// OpenDefaultInformation is closed, or there was no reward entry to open.
		/// </summary>
		public UniRx.Subject<bool> OnEndDefaultOpen = new UniRx.Subject<bool>();

		private List<InformationPanel> panelList = new List<InformationPanel>();
		private List<GameObject> detailList = new List<GameObject>();

		/// <summary>
		/// Index of the panel whose detail is shown. It starts at 0, so the first SelectPanel(0)
		/// treats detail 0 as the previous one.
		/// </summary>
		private int openIndex;
		private int unreadCount = 0;
		/// <summary>
		/// Counts the entries that were unread at load and belong to the Present or Reward
		/// category.
		/// </summary>
		private int unReceivedCount = 0;
		private bool isLoad = false;
		private bool isCreateInformation = false;
		/// <summary>
		/// One flag per category, so that each category is sent to the Read API at most once for
		/// the life of this controller.
		/// </summary>
		private bool isSendEventRead = false;
		private bool isSendImportantRead = false;
		private bool isSendCampaignRead = false;
		private bool isSendApologyRead = false;
		/// <summary>
		/// Holds the ID of the first unread Present or Reward entry. A value of 0 means there is
		/// none to open by default.
		/// </summary>
		private uint defaultOpenID = 0;
		private Elsavio.Core.WebApi.Response.Information.Information[] informationDataList;
		private bool isOpen = false;
		private bool isDefaultOpen = false;

		private void Start()
		{
			// Bulk read marks every non-reward panel read, and each of those panels then raises
			// OnBulkRead to lower the count. It also requests read flags for the four non-reward
			// categories.
			btnBulkRead.OnEnableClick.Subscribe(_ => {
				List<InformationCategory> categoryList = new List<InformationCategory>() {
					InformationCategory.Event,
					InformationCategory.Important,
					InformationCategory.Campaign,
					InformationCategory.Apology
				};
				foreach (InformationPanel panel in panelList) {
					panel.SetHasBulkRead();
				}
				SendReadFlag(categoryList);
			});
			btnBulkRead.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
			btnClose.OnEnableClick.Subscribe(_ => {
				CloseInformation();
			});
			btnClose.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});
			// The back button closes the window only while it is open. AddTo ties this
			// subscription to the lifetime of this object.
			BackButtonController.Instance.OnCloseModal.Subscribe(_ => {
				if (!isOpen) {
					return;
				}
				CloseInformation();
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);
		}

		/// <summary>
		/// Panels and details are added in the same order, so detailList[i] belongs to panel i.
		/// Each detail starts hidden at x = -210, and SelectPanel slides it to 250.
		/// </summary>
		private void CreateInformation()
		{
			for (int i = 0, l = informationDataList.Length; i < l; i++) {
				InformationPanel panel = Instantiate<InformationPanel>(informationPanelPref);
				InformationDetail detail = Instantiate<InformationDetail>(informationDetailPref);

				panel.transform.SetParent(informationPanelWrapper.transform);
				panel.transform.localScale = Vector3.one;
				panelList.Add(panel);
				// Reading a panel sends its category's flag, which SendReadFlag deduplicates, and
				// lowers the unread count by one.
				panel.OnReadInformation.Subscribe(category => {
					List<InformationCategory> categoryList = new List<InformationCategory>();
					categoryList.Add(category);
					SendReadFlag(categoryList);
					UpdateUnread();
				});
				// Reward entries were counted as unread in Init, so claiming one also lowers the
				// unread count.
				panel.OnReceiveReward.Subscribe(id => {
					ReceiveReward(id);
					UpdateUnread();
				});
				panel.OnBulkRead.Subscribe(_ => {
					UpdateUnread();
				});
				// SetPanel subscribes the panel's own read handler before the selection handler
				// below, so a click marks the row read before it is selected. Clicking the panel
				// that is already open does nothing here.
				panel.SetPanel(informationDataList[i], i);
				panel.OnEnableClick.Subscribe(index => {
					if (index == openIndex) {
						return;
					}
					SelectPanel(index);
				});
				panel.OnPlaySE.Subscribe(_ => {
					SoundController.Instance.PlaySE(2001001);
				});

				detail.transform.SetParent(informationDetailWrapper.transform);
				detail.transform.localScale = Vector3.one;
				detail.transform.localPosition = new Vector2(-210, 0);
				detail.gameObject.SetActive(false);
				detailList.Add(detail.gameObject);
				detail.SetDetail(informationDataList[i]);
			}

			txtUnreadNum.text = unreadCount.ToString();
			if (panelList.Count > 0) {
				SelectPanel(0);
			} else {
				alertNoInformation.SetActive(true);
			}
			// With nothing unread, the bulk-read button starts disabled.
			if (unreadCount <= 0) {
				btnBulkRead.SetEnable(false);
			}
		}

		private void SelectPanel(int index)
		{
			// currentIndex is captured because openIndex changes before the tween callbacks run.
			// If the previous detail is visible, it slides out to -210 over 0.15s, is hidden, and
			// the new one slides in. Otherwise a 0.2s null tween delays the slide-in. This is the
			// case on the first call, when detail 0 is still inactive.
			int currentIndex = openIndex;
			openIndex = index;
			for (int i = 0, l = panelList.Count; i < l; i++) {
				panelList[i].SetSelect(i == index);
			}

			if (detailList[currentIndex].activeSelf) {
				TweenX.Add(detailList[currentIndex], 0.15f, -210).EaseOutCubic().Then(() => {
					detailList[currentIndex].SetActive(false);
					detailList[index].SetActive(true);
					TweenX.Add(detailList[index], 0.2f, 250).EaseOutCubic();
				});
			} else {
				TweenNull.Add(gameObject, 0.2f).Then(() => {
					detailList[index].SetActive(true);
					TweenX.Add(detailList[index], 0.2f, 250).EaseOutCubic();
				});
			}
		}

		private void SendReadFlag(IEnumerable<InformationCategory> categoryList)
		{
			// Only categories not yet sent pass the filter, and their flags are set before the
			// request goes out. For example, a bulk read after Event was sent requests only
			// Important, Campaign and Apology. If every category was already sent, no request is
			// made.
			List<InformationCategory> sendCategory = new List<InformationCategory>();
			bool hasRequest = false;
			foreach (InformationCategory category in categoryList) {
				if (category == InformationCategory.Event && !isSendEventRead) {
					hasRequest = true;
					isSendEventRead = true;
					sendCategory.Add(InformationCategory.Event);
				}
				if (category == InformationCategory.Important && !isSendImportantRead) {
					hasRequest = true;
					isSendImportantRead = true;
					sendCategory.Add(InformationCategory.Important);
				}
				if (category == InformationCategory.Campaign && !isSendCampaignRead) {
					hasRequest = true;
					isSendCampaignRead = true;
					sendCategory.Add(InformationCategory.Campaign);
				}
				if (category == InformationCategory.Apology && !isSendApologyRead) {
					hasRequest = true;
					isSendApologyRead = true;
					sendCategory.Add(InformationCategory.Apology);
				}
			}

			if (!hasRequest) {
				return;
			}

			Elsavio.Information.WebApiRequester.Read(sendCategory).Subscribe(_ => {

			});
		}

		private void ReceiveReward(uint informationID)
		{
			// The title for the reward modal is found by ID. It stays null when no entry matches.
			string title = null;
			foreach (Elsavio.Core.WebApi.Response.Information.Information information in informationDataList) {
				if (information.ID == informationID) {
					title = GlobalContainer.LocalizationManager.GetText(information.TitleTextKey);
					break;
				}
			}

			// The processing overlay stays up until the response arrives and a further 0.2s delay
			// passes.
			processing.SetActive(true);
			
			Elsavio.Information.WebApiRequester.ReceiveReward(informationID).Do(res => {
				TweenNull.Add(gameObject, 0.2f).Then(() => {
					unReceivedCount--;
					if (unReceivedCount <= 0) {
						iconUnReceivedNotice.SetActive(false);
					}

					getRewardModal.OpenModal(res.InformationRewards, title);

					processing.SetActive(false);
				});
			}).Subscribe(_ => {

			});
		}

		private void UpdateUnread()
		{
			// The count is clamped at 0. When it reaches 0, the bulk button is disabled and the
			// notice icon is hidden.
			unreadCount--;
			if (unreadCount <= 0) {
				unreadCount = 0;
				btnBulkRead.SetEnable(false);
				iconNotice.SetActive(false);
			}
			txtUnreadNum.text = unreadCount.ToString();
			txtNoticeNum.text = unreadCount.ToString();
		}

		private void PlayUnreceivedIcon()
		{
			// Swings the icon's Z rotation through 270, 280, 290 and 280 degrees, 0.75s per step,
			// then recurses, so the swing loops with no end.
			TweenRZ.Add(iconUnReceivedNotice, 0.75f, 270f).EaseOutSine().Then(() => {
				TweenRZ.Add(iconUnReceivedNotice, 0.75f, 280f).EaseInSine().Then(() => {
					TweenRZ.Add(iconUnReceivedNotice, 0.75f, 290f).EaseOutSine().Then(() => {
						TweenRZ.Add(iconUnReceivedNotice, 0.75f, 280f).EaseInSine().Then(() => {
							PlayUnreceivedIcon();
						});
					});
				});
			});
		}

		public void Init()
		{
			// The button wiring is set here, while the list request runs in the background.
			btnInformation.OnEnableClick.Subscribe(_ => {
				OpenInformation();
			});

			btnInformation.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});

			GlobalContainer.LocalizationManager.ReloadDynamicText(GlobalContainer.WebApiRequester)
				.SelectMany(_ => Elsavio.Information.WebApiRequester.List())
				.Do(res => {
				// Skips the update if the button has been destroyed before the response arrived,
				// since Unity's null check is true for destroyed objects.
				if (btnInformation == null) {
					return;
				}

				informationDataList = res.Informations;
				btnInformation.SetEnable(true);
				btnInformation.GetComponent<Image>().color = new Color(1, 1, 1);
				for (int i = 0, l = informationDataList.Length; i < l; i++) {
					if (!informationDataList[i].HasReadInformation) {
						unreadCount++;
						if (informationDataList[i].Category == InformationCategory.Present || informationDataList[i].Category == InformationCategory.Reward) {
							// Only the first unread Present or Reward entry becomes the default,
							// because the ID is set only while it is still 0.
							if (defaultOpenID < 1) {
								defaultOpenID = informationDataList[i].ID;
							}
							unReceivedCount++;
						}
					}
					// This runs once per entry, so after the loop the text shows the full unread
					// count.
					txtNoticeNum.text = unreadCount.ToString();
				}

				if (unreadCount > 0) {
					iconNotice.SetActive(true);
				}

				if (unReceivedCount > 0) {
					iconUnReceivedNotice.SetActive(true);
					PlayUnreceivedIcon();
				}

				// Setting isLoad releases the polling loop in OpenDefaultInformation.
				isLoad = true;
			}).Subscribe(_ =>
			{
			});
		}

		private void CloseInformation()
		{
			// The default-open end is signalled before the fade. The window is deactivated only
			// after a 0.1s alpha fade to 0.
			if (isDefaultOpen) {
				isDefaultOpen = false;
				OnEndDefaultOpen.OnNext(true);
			}
			TweenA.Add(gameObject, 0.1f, 0).Then(() => {
				isOpen = false;
				gameObject.SetActive(false);
				BackButtonController.Instance.IsModalOpen(false);
			});
		}

		public void OpenInformation()
		{
			// Entries are built only once and reused on every later open.
			if (isCreateInformation == false) {
				CreateInformation();
				isCreateInformation = true;
			}

			isOpen = true;
			gameObject.SetActive(true);
			TweenA.Add(gameObject, 0.1f, 1).From(0);
			informationPanelScroller.verticalNormalizedPosition = 1;
			if (panelList.Count > 0) {
				// Pushing index 0 through the first panel's click stream marks that row read
				// through its own handler. The controller then selects it only if another panel
				// was open.
				panelList[0].OnEnableClick.OnNext(0);
			}
			BackButtonController.Instance.IsModalOpen(true);
		}

		public IEnumerator OpenDefaultInformation()
		{
			processing.SetActive(true);
			// Polls every 0.5s until Init's response has been stored.
			while (!isLoad) {
				yield return new WaitForSeconds(0.5f);
			}
			processing.SetActive(false);
			if (defaultOpenID > 0) {
				if (isCreateInformation == false) {
					CreateInformation();
					isCreateInformation = true;
				}

				isOpen = true;
				isDefaultOpen = true;
				gameObject.SetActive(true);
				TweenA.Add(gameObject, 0.1f, 1).From(0);
				for (int i = 0, l = panelList.Count; i < l; i++) {
					if (panelList[i].GetInformationID() == defaultOpenID) {
						panelList[i].OnEnableClick.OnNext(i);

						// Lists of 3 rows or fewer are not scrolled. Otherwise the position is
						// (N-3-i)/(N-3), where 1 is the top. For example, N=10 and i=2 give 5/7 ≈
						// 0.71, and any i ≥ 7 goes to 0, the bottom.
						if (panelList.Count > 3) {
							if (panelList.Count - 3 - i < 1) {
								informationPanelScroller.verticalNormalizedPosition = 0;
							} else {
								float ratio = (float)(panelList.Count - 3 - i) / (float)(panelList.Count - 3);
								informationPanelScroller.verticalNormalizedPosition = ratio;
							}
						}
						break;
					}
				}
				BackButtonController.Instance.IsModalOpen(true);
			} else {
				// With no unread reward entry, the window stays closed and the flow ends at once.
				OnEndDefaultOpen.OnNext(true);
			}
		}
	}
}
