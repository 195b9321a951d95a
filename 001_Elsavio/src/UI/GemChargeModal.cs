/*
 * Drives the gem purchase modal. It lists purchasable products as a two-column grid of items and
 * hands a picked item to the confirm panel. It then buys that product through the purchase handler
 * and rebuilds the list. Open loads products, draws the VIP gauge, fades in and registers with the
 * back-button controller; Close fades out and unregisters. The isOpen, isOpenCommerce and
 * isOpenError flags, the processing overlay and the confirm panel's state decide what a back press
 * does. After a lucky box purchase, the close button reloads the Main scene instead of only
 * closing.
 */
using System;
using System.Collections;
using UniLinq;
using MsgPack;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Aiming;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.UI;

namespace Elsavio.UI
{
	public class GemChargeModal : MonoBehaviour
	{
		[SerializeField] private Text txtCurrentGem;
		[SerializeField] private Text txtVipLevel;
		[SerializeField] private Text txtCurrentVipExp;
		[SerializeField] private Text txtNeedVipExp;
		[SerializeField] private RectTransform vipExpBar;
		[SerializeField] private ChargesItem prefChargesItem;
		[SerializeField] private ChargesConfirmPanel chargesConfirmPanel;
		[SerializeField] private BtnCommon btnCloseChargesGem;
		[SerializeField] private BtnCommon btnDecideCharges;
		[SerializeField] private BtnCommon btnCancelCharges;
		[SerializeField] private BtnCommon btnVipDetail;

		[SerializeField] private BtnCommon btnCommerce;
		[SerializeField] private BtnCommon btnCloseCommerce;
		[SerializeField] private BtnCommon btnCloseCommerceOverlay;

		[SerializeField] private GameObject balloon;
		[SerializeField] private GameObject openComment;
		[SerializeField] private GameObject notOpenComment;
		[SerializeField] private GameObject errorComment;
		[SerializeField] private GameObject comingSoonText;
		[SerializeField] private GameObject commercePanel;
		[SerializeField] private GameObject errorPanel;
		[SerializeField] private BtnCommon btnCloseError;
		[SerializeField] private GameObject processing;

		[SerializeField] private RectTransform itemWrapper;

		/// <summary>
		/// Set after a lucky box purchase and not reset anywhere in this class; from then on the
		/// close button loads the Main scene and plays a different sound.
		/// </summary>
		private bool isBoughtLuckyBox;

		private bool isOpen;
		private bool isOpenConfirm { get { return chargesConfirmPanel.IsOpen; } }
		private bool isOpenCommerce;
		private bool isOpenError;
		/// <summary>
		/// Grid cell size in UI units, used both to place items and to size the wrapper in
		/// _loadProduct.
		/// </summary>
		private int itemWidth = 416;
		private int itemHeight = 166;
		/// <summary>
		/// Compared with GameProductID % 100, so only a product ID's last two decimal digits
		/// matter, e.g. 213 % 100 = 13 matches.
		/// </summary>
		private UInt32 luckyBoxProductID = 13;


		// VIP情報リスト開
		public Subject<bool> OnOpenVipTable = new Subject<bool>();

		/// <summary>
		/// Subscriptions on the modal's own buttons are not tied to a lifetime, while the
		/// PlayerInfo and BackButtonController ones are disposed with this object through AddTo.
		/// </summary>
		void Start()
		{
			// チャージポップアップを閉じる
			btnCloseChargesGem.OnEnableClick.Subscribe(_ =>
			{
				if (isBoughtLuckyBox)
				{
					UILoading.Instance.LoadScene("Main");
				}
				else
				{
					Close();
				}
			});
			btnCloseChargesGem.OnPlaySE.Subscribe(_ =>
			{
				if (isBoughtLuckyBox)
				{
					SoundController.Instance.PlaySE(2001005);
				}
				else
				{
					SoundController.Instance.PlaySE(2001003);
				}
			});

			// VIP一覧を開く
			btnVipDetail.OnEnableClick.Subscribe(_ => { OnOpenVipTable.OnNext(true); });
			btnVipDetail.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001001); }); 

			// コマースサイト
			btnCommerce.OnEnableClick.Subscribe(_ => { OpenCommerce(); });
			btnCommerce.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001001); });
			btnCloseCommerce.OnEnableClick.Subscribe(_ => { CloseCommerce(); });
			btnCloseCommerce.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001003); });
			btnCloseCommerceOverlay.OnEnableClick.Subscribe(_ => { CloseCommerce(); });
			btnCloseCommerceOverlay.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001003); });

			// エラー
			btnCloseError.OnEnableClick.Subscribe(_ => { CloseError(); });
			btnCloseError.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001003); });

			// チャージ確認
			chargesConfirmPanel.OnChargeItem
			.Subscribe((product) =>
			{
				// The overlay stays up until the purchase responds. Any response then hides it,
				// refreshes player status and closes the confirm panel before the result is
				// checked.
				processing.SetActive(true);

				// After each response the list is rebuilt at the end of the next frame, even when
				// the response carries an Error; a thrown exception skips the rebuild and only
				// shows the error panel.
				GlobalContainer.LinkManager.PurchaseHandler.BuyProduct(product)
				.Do(res =>
				{
					processing.SetActive(false);
					PlayerInfo.Instance.UpdatePlayerStatus();

					chargesConfirmPanel.CloseConfirmPanel();
					// When there is no Error, the flag is set if either the returned product or
					// the requested one matches the lucky box number.
					if (res.Error != null)
					{
						OpenError();
					}
					else if (res.Product.GameProductID % 100 == luckyBoxProductID || product.GameProductID % 100 == luckyBoxProductID)
					{
						isBoughtLuckyBox = true;
					}
				})
				.SelectMany(_ => Observable.NextFrame(FrameCountType.EndOfFrame)
					.Do(__ => { LoadProduct();})
				)
				.Subscribe(_ => { }, // メソッド内でイベントを作ったらメソッド終了前にsubscrive付けないとイベント無効になるので空
					(Exception ex) =>
					{
						processing.SetActive(false);
						OpenError();
					});
			});

			// VIP情報更新
			PlayerInfo.Instance.OnChangePlayerStatus.Subscribe(_ => { DrawVipStatus(); })
				.AddTo(this);

			// 戻るボタン
			BackButtonController.Instance.OnCloseCommonParts
				.Subscribe(_ =>
				{
					// Back presses are ignored while the modal is closed, a request is in flight
					// or the error panel is up. Otherwise an open confirm panel is closed first,
					// and only without one does the modal close.
					if (!isOpen) return;
					if (processing.GetActive()) return;
					if (isOpenError) return;

					if (isOpenConfirm)
					{
						chargesConfirmPanel.CloseConfirmPanel();
					}
					else
					{
						Close();
					}

					SoundController.Instance.PlaySE(2001003);
				})
				.AddTo(this);
			BackButtonController.Instance.OnCloseCommonPartsChild
				.Subscribe(_ =>
				{
					// The child back event closes only the commerce panel and does not check
					// isOpen.
					if (isOpenCommerce)
					{
						CloseCommerce();
						SoundController.Instance.PlaySE(2001003);
					}
				})
				.AddTo(this);
		}

		/// <summary>
		/// productID, when given, is matched against the last two digits of each listed product,
		/// and a match opens its confirm panel as soon as that item is built.
		/// </summary>
		public void Open(UInt32? productID = null)
		{
			LoadProduct(productID);
			DrawVipStatus();

			isOpen = true;
			this.gameObject.SetActive(true);

			TweenA.Add(this.gameObject, 0.1f, 1f)
				.From(0f);

			// Paired with the false call Close makes once the fade-out ends.
			BackButtonController.Instance.IsCommonPartsOpen(true);
		}

		private IEnumerator _loadProduct(Product[] productList, UInt32? defaultOpenID = null)
		{
			// Only products with CanAddProduct become items, and the index counts over this
			// filtered array, so skipped products leave no gaps in the grid.
			var addProductList = productList.Where(product => product.CanAddProduct).ToArray();

			// Rows are the item count halved, rounded up. For 5 items, div is 1, rows are 2 + 1 =
			// 3 and height is 3 * 166 + 20 = 518.
			int div = ((addProductList.Count() % 2) > 0) ? 1 : 0; //余りがあったら1
			itemWrapper.sizeDelta = new Vector2(itemWrapper.rect.width, ((addProductList.Count() / 2) + div) * itemHeight + 20);


			for (int i = 0, l = addProductList.Length; i < l; i++)
			{
				var chargesItem = Instantiate(prefChargesItem);
				chargesItem.transform.SetParent(itemWrapper);
				chargesItem.transform.localScale = new Vector3(1, 1, 1);
				// Two columns: even indexes sit at x 4 and odd at 420, and each row steps down 166
				// from -10. Item 3 lands at (420, -176).
				chargesItem.transform.localPosition = new Vector3((i % 2) * itemWidth + 4, (i / 2) * -itemHeight - 10, 0);
				chargesItem.SetProdct(addProductList[i]);

				// Tying item subscriptions to the item disposes them when LoadProduct destroys the
				// items.
				chargesItem
					.OnSelectItem
					.Subscribe(product => { OpenConfirm(product); })
					.AddTo(chargesItem);


				chargesItem.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001001); })
					.AddTo(chargesItem);

				if (defaultOpenID != null)
				{
					// E.g. a product ID 105 with defaultOpenID 5 opens the confirm panel; every
					// matching item calls OpenConfirm.
					if ((UInt32)addProductList[i].GameProductID % 100 == defaultOpenID && defaultOpenID != null)
					{
						OpenConfirm(addProductList[i]);
					}
				}

				// One item is built per frame, so a long list appears gradually while the
				// processing overlay stays up.
				yield return new WaitForEndOfFrame();
			}
		}

		/// <summary>
		/// Clears the old items and all status texts, then loads products and builds items in the
		/// coroutine. FromCoroutine is given false, so it emits once when the coroutine ends, which
		/// hides the overlay and shows the open comment and balloon.
		/// </summary>
		private void LoadProduct(UInt32? defaultOpenID = null)
		{
			processing.SetActive(true);
			openComment.SetActive(false);
			notOpenComment.SetActive(false);
			errorComment.SetActive(false);
			comingSoonText.SetActive(false);
			balloon.SetActive(false);


			// Destroy takes effect at the end of the frame, so old children still exist here; the
			// coroutine adds new items only later.
			foreach (Transform child in itemWrapper.transform)
			{
				Destroy(child.gameObject);
			}

			GlobalContainer.LinkManager.PurchaseHandler.LoadAndBuildProducts()
				.SelectMany(productList => Observable.FromCoroutine(() => _loadProduct(productList, defaultOpenID), false)
					.Do(_ =>
					{
						processing.SetActive(false);
					})
				)
				.Subscribe(_ =>
				{
					openComment.SetActive(true);
					balloon.SetActive(true);
				},
				(ex) =>
				{
					// The error is cast to ProductException. IsNotOpen shows the not-open and
					// coming-soon texts, while any other error shows the error comment and opens
					// the error panel.
					processing.SetActive(false);
					var toriaezu = (ProductException)ex;

					balloon.SetActive(true);
					if (toriaezu.ProductError == ProductError.IsNotOpen)
					{
						notOpenComment.SetActive(true);
						comingSoonText.SetActive(true);
					}
					else
					{
						errorComment.SetActive(true);
						OpenError();
					}
				});
		}

		/// <summary>
		/// Also reruns whenever the player status changes. The bar is shifted left by its unfilled
		/// width: with width 400 and exp 30 of 120, 400 - 100 = 300 gives x = -300.
		/// </summary>
		private void DrawVipStatus()
		{
			var vipLevel = (PlayerInfo.Instance.GetPlayerStatus()).VipLevel;
			var vipMaster = GlobalContainer.MasterManager.LevelMaster.GetPlayerVipLevelByLevel(vipLevel);
			var vipExp = PlayerInfo.Instance.GetPlayerStatus().VipExpInLevel;

			float vipExpBarPosX = vipExpBar.sizeDelta.x - (vipExpBar.sizeDelta.x * vipExp / vipMaster.Exp);
			vipExpBar.transform.localPosition = new Vector3(-vipExpBarPosX, 0, 0);

			// Thousands grouping, e.g. 12345 shows as 12,345.
			txtCurrentGem.text = string.Format("{0:#,0}\r", PlayerInfo.Instance.HaveGem);
			txtVipLevel.text = vipLevel.ToString();
			txtCurrentVipExp.text = vipExp.ToString();
			txtNeedVipExp.text = vipMaster.Exp.ToString();
		}

		private void OpenConfirm(Product product)
		{
			chargesConfirmPanel.OpenConfirmPanel(product);
		}

		private void OpenCommerce()
		{
			isOpenCommerce = true;
			commercePanel.SetActive(true);

			TweenA.Add(commercePanel, 0.1f, 1f)
				.From(0f);

			BackButtonController.Instance.IsCommonPartsChildOpen(true);
		}

		/// <summary>
		/// The flag, panel and back-button state reset only after the 0.1 s fade completes, so the
		/// panel still counts as open while fading.
		/// </summary>
		private void CloseCommerce()
		{
			TweenA.Add(commercePanel, 0.1f, 0f)
				.Then(() =>
				{
					isOpenCommerce = false;
					commercePanel.SetActive(false);

					BackButtonController.Instance.IsCommonPartsChildOpen(false);
				});
		}

		/// <summary>
		/// isOpenError blocks the back button until the error panel's close button calls
		/// CloseError.
		/// </summary>
		private void OpenError()
		{
			isOpenError = true;
			errorPanel.SetActive(true);
		}

		private void CloseError()
		{
			isOpenError = false;
			errorPanel.SetActive(false);
		}

		/// <summary>
		/// Like CloseCommerce, isOpen stays true until the fade ends, so back presses during the
		/// fade still reach the handler.
		/// </summary>
		private void Close()
		{
			TweenA.Add(this.gameObject, 0.1f, 0f)
				.Then(() =>
				{
					isOpen = false;
					this.gameObject.SetActive(false);

					BackButtonController.Instance.IsCommonPartsOpen(false);
				});
		}
	}
}
