/*
 * Drives a lucky-box panel. Init records whether the box is bought, fills the three item slots
 * from master data and localized text, and wires the open button; when the box is not bought, it
 * loads store products to show the price, or, if sales are not open, still lets the panel open
 * with buying turned off. Opening resets the panel to a dimmed start layout and runs chained
 * tweens: the character appears, the item panel drops in, the background brightens, and then the
 * buttons for the purchase state appear. PlayGetAnimation grants the rewards, replays that
 * sequence behind a curtain and staggers each item's get animation; closing afterwards emits
 * OnCloseAfterGetAnimation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using Elsavio.Core.Game.PurchaseBox;

namespace Elsavio.UI {
	public class LuckyBoxPanel : MonoBehaviour {
		[SerializeField] private GameObject luckyBoxItemPanel = null;
		[SerializeField] private GameObject remainBalloon = null;
		[SerializeField] private Image background = null;
		[SerializeField] private Text txtRemainDay = null;
		[SerializeField] private Text txtPrice = null;
		[SerializeField] private BtnCommon btnBuyLuckyBox = null;
		[SerializeField] private BtnCommon btnOpenLuckyBoxPanel = null;
		[SerializeField] private BtnCommon btnCloseLuckyBoxPanel = null;
		[SerializeField] private BtnCommon btnNext = null;

		[SerializeField] private LuckyBoxCharacter luckyBoxCharacter = null;
		[SerializeField] private LuckyBoxItem[] luckyBoxItemList = null;

		[SerializeField] private GameObject noticeBalloon = null;

		[SerializeField] private SkeletonAnimation curtain = null;

		[SerializeField] private GameObject openPurchaseBtnWrapper = null;
		[SerializeField] private GameObject closePurchaseBtnWrapper = null;

		/// <summary>
		/// Emits true from CloseLuckyBoxPanel only when the panel was last shown through
		/// PlayGetAnimation.
		/// </summary>
		public Subject<bool> OnCloseAfterGetAnimation = new Subject<bool>();
		
		bool isBoughtLuckyBox;
		bool isPlayGetAnimation = false;
		/// <summary>
		/// Matched against each store product's GameProductID modulo 100, so an ID of 213 matches
		/// because 213 % 100 = 13; it is also passed to the gem charge modal.
		/// </summary>
		uint luckyBoxProductID = 13;

		void Start()
		{
			btnCloseLuckyBoxPanel.OnEnableClick.Subscribe(_ => {
				CloseLuckyBoxPanel();
			});
			btnCloseLuckyBoxPanel.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});

			btnNext.OnEnableClick.Subscribe(_ => {
				CloseLuckyBoxPanel();
			});
			btnNext.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
		}

		/// <summary>
		/// Writes slots 0 to 2 in a fixed order, so luckyBoxItemList needs at least three entries;
		/// the gem slot gets no ID or rarity.
		/// </summary>
		void SetItemList()
		{
			var masterManager = GlobalContainer.MasterManager;
			var textManager = GlobalContainer.LocalizationManager;

			var miniBpRecoveryItem = masterManager.ItemMaster.GetMiniBPRecoveryItem();
			var drug = masterManager.ItemMaster.GetDrug(Constant.DAILY_DRUG_ID);

			// The 120 gems shown here are the same amount PlayGetAnimation grants.
			var gemStr = 120 + textManager.GetText("UI.Noun.Gem");
			var miscStr = textManager.GetText(miniBpRecoveryItem.TextKey + ".Name");
			var drugStr = textManager.GetText(drug.TextKey + ".Name");

			// A count suffix is added only above 1, so a count of 3 yields the name followed by
			// "x3".
			if (Constant.DAILY_MISC_NUM > 1) miscStr += "x" + Constant.DAILY_MISC_NUM;
			if (Constant.DAILY_DRUG_NUM > 1) drugStr += "x" + Constant.DAILY_DRUG_NUM;

			luckyBoxItemList[0].SetItem(gemStr);
			luckyBoxItemList[1].SetItem(miscStr, miniBpRecoveryItem.ID, miniBpRecoveryItem.Rarity);
			luckyBoxItemList[2].SetItem(drugStr, drug.ID, drug.Rarity);
		}

		void SetNonBoughtState()
		{
			// The panel closes before the gem charge modal opens for this product.
			btnBuyLuckyBox.OnEnableClick.Subscribe(_ => {
				CloseLuckyBoxPanel();
				PlayerInfo.Instance.OpenGemChargeModal(luckyBoxProductID);
			});

			btnBuyLuckyBox.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
			
			var linkManager = GlobalContainer.LinkManager;
			linkManager.PurchaseHandler.LoadAndBuildProducts().Do(productList => {
				for (int i = 0, max = productList.Length; i < max; i++)
				{
					uint tmpID = productList[i].GameProductID % 100;
					if (tmpID == luckyBoxProductID)
					{
						txtPrice.text = productList[i].Price.ToString();
						noticeBalloon.SetActive(true);
						btnOpenLuckyBoxPanel.SetEnable(true);
						btnOpenLuckyBoxPanel.GetComponent<Image>().color = new Color(1f, 1f, 1f);
					}
				}
			}).Subscribe(_ => {
				// success
			}, ex => {
				// error
				var LBex = (Elsavio.Aiming.ProductException)ex;
				// Other product errors leave the open button as it was.
				if (LBex.ProductError == Elsavio.Aiming.ProductError.IsNotOpen) {
					// 販売がない場合でも福袋表示OK
					btnOpenLuckyBoxPanel.SetEnable(true);
					btnOpenLuckyBoxPanel.GetComponent<Image>().color = new Color(1f, 1f, 1f);
					btnBuyLuckyBox.SetEnable(false);

					openPurchaseBtnWrapper.SetActive(false);
					closePurchaseBtnWrapper.SetActive(true);
				}
			});
		}

		/// <summary>
		/// Item panel starts at y=600, above its resting y=77, and the background is set to half
		/// grey; this must run before PlayOpenAnimation tweens from these values.
		/// </summary>
		void SetStartState()
		{
			btnCloseLuckyBoxPanel.gameObject.SetActive(false);
			btnBuyLuckyBox.gameObject.SetActive(false);
			btnNext.gameObject.SetActive(false);

			remainBalloon.SetActive(false);

			luckyBoxItemPanel.transform.localPosition = new Vector3(0, 600, 0);
			background.color = new Color(0.5f, 0.5f, 0.5f);

			gameObject.SetActive(true);
		}

		/// <summary>
		/// delay is the pause before the background brightens. Buttons appear about 3.95 + 0.4 +
		/// delay + 0.5 seconds after the call, for example 5.25s when opened by the button (delay
		/// 0.4).
		/// </summary>
		void PlayOpenAnimation(float delay)
		{
			luckyBoxCharacter.PlayAppearAnimation();
			TweenY.Add(luckyBoxItemPanel, 0.4f, 77)
				.From(600)
				.Delay(3.95f)
				.EaseOutBackWith(1.2f)
				.Then(() => {
					TweenC.Add(background.gameObject, 0.5f, new Vector3(1f, 1f, 1f))
						.Delay(delay)
						.Then(() => {
							btnCloseLuckyBoxPanel.gameObject.SetActive(true);

							// Bought shows the remaining-days balloon and Next; not bought shows
							// Buy instead.
							if (isBoughtLuckyBox) {
								remainBalloon.SetActive(true);
								btnNext.gameObject.SetActive(true);
							} else {
								btnBuyLuckyBox.gameObject.SetActive(true);
							}
						});
				});
		}

		void CloseLuckyBoxPanel()
		{
			gameObject.SetActive(false);
			
			// Set only by PlayGetAnimation and cleared by OpenLuckyBoxPanel, so a normal open
			// never fires the event.
			if (isPlayGetAnimation) {
				OnCloseAfterGetAnimation.OnNext(true);
			}
		}

		void OpenLuckyBoxPanel()
		{
			isPlayGetAnimation = false;

			SetStartState();
			PlayOpenAnimation(0.4f);
		}

		/// <summary>
		/// A null remainDay keeps the existing text. When bought, the open button is enabled at
		/// once; otherwise only after product loading finds the product or reports IsNotOpen.
		/// </summary>
		public void Init(bool isBought, uint? remainDay = null)
		{
			isBoughtLuckyBox = isBought;
			if (!isBought) {
				SetNonBoughtState();
			} else {
				foreach (var t in luckyBoxItemList) {
					t.SetActiveStamp(true);
				}
				btnOpenLuckyBoxPanel.SetEnable(true);
				btnOpenLuckyBoxPanel.GetComponent<Image>().color = new Color(1f, 1f, 1f);
			}

			if (remainDay != null) {
				txtRemainDay.text = remainDay.ToString();
			}

			SetItemList();

			btnOpenLuckyBoxPanel.OnEnableClick.Subscribe(_ => {
				OpenLuckyBoxPanel();
			});

			btnOpenLuckyBoxPanel.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
		}

		public void PlayGetAnimation()
		{
			var masterManager = GlobalContainer.MasterManager;

			var miniBpRecoveryItem = masterManager.ItemMaster.GetMiniBPRecoveryItem();
			var drug = masterManager.ItemMaster.GetDrug(Constant.DAILY_DRUG_ID);

			// Rewards are granted up front, before any animation plays.
			PlayerInfo.Instance.ChangeHaveGem(120);
			ItemListManager.Instance.ChangeItemCount(miniBpRecoveryItem.ID, Constant.DAILY_MISC_NUM, false);
			ItemListManager.Instance.ChangeItemCount(drug.ID, (int)Constant.DAILY_DRUG_NUM, false);

			isPlayGetAnimation = true;

			SetStartState();

			curtain.gameObject.SetActive(true);
			curtain.state.SetAnimation(0, "open", false);

			// Stamps are hidden so each item can show its own get animation.
			foreach (var t in luckyBoxItemList) {
				t.SetActiveStamp(false);
			}
			
			PlayOpenAnimation(1f);
			
			// After 4.5s, item i plays 0.13*(i+1)s later: 0.13s, 0.26s and 0.39s for three items.
			TweenNull.Add(gameObject, 4.5f).Then(() => {
				for (int i = 0, max = luckyBoxItemList.Length; i < max; i++) {
					var id = i; // クロージャー対策
					TweenNull.Add(luckyBoxItemList[i].gameObject, 0.13f * (id + 1))
						.Then(() => {
							luckyBoxItemList[id].PlayGetAnimation();
						});
				}
			});
		}
	}
}
