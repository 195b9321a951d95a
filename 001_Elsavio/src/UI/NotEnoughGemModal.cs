/*
 * Shows a fading prompt for too few gems; its buy and cancel buttons both fade it out.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.UI;

namespace Elsavio.UI
{
	public class NotEnoughGemModal : MonoBehaviour
	{
		[SerializeField] private BtnCommon btnDecideBuyGem;
		[SerializeField] private BtnCommon btnCancelBuyGem;

		public Subject<bool> OnDecideBuyGem = new Subject<bool>();

		void Start()
		{
			// Buy emits on OnDecideBuyGem before starting the fade-out, so listeners react at
			// once; cancel only closes.
			btnDecideBuyGem.OnEnableClick
				.Subscribe(_ =>
				{
					OnDecideBuyGem.OnNext(true);
					Close();
				});
			btnDecideBuyGem.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001001); });

			btnCancelBuyGem.OnEnableClick.Subscribe(_ => { Close(); });
			btnCancelBuyGem.OnPlaySE.Subscribe(_ => { SoundController.Instance.PlaySE(2001003); });
		}

		private void Close()
		{
			TweenA.Add(this.gameObject, 0.1f, 0f)
				.Then(() =>
				{
					this.gameObject.SetActive(false);
				});
		}

		public void Open()
		{
			this.gameObject.SetActive(true);
			TweenA.Add(this.gameObject, 0.1f, 1f)
				.From(0f);
		}
	}
}
