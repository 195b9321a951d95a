/*
 * Shows a level-up popup with the current level and the next one, fading it in with a sound
 * effect; an overlay click fades it out, deactivates it and only then pushes true through OnClose.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
	public class ExpeditionLevelUpModal : MonoBehaviour
	{
		[SerializeField] BtnCommon btnOverlay;
		[SerializeField] Text txtPrevLevel;
		[SerializeField] Text txtNewLevel;

		public Subject<bool> OnClose = new Subject<bool>();

		void Start()
		{
			btnOverlay.OnEnableClick.Subscribe(_ => CloseModal());
			btnOverlay.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
		}
		public void OpenModal(byte level)
		{
			txtPrevLevel.text = level.ToString();
			// The addition is done in int, so a level of 255 shows 256 instead of wrapping to 0.
			txtNewLevel.text = (level + 1).ToString();

			gameObject.SetActive(true);
			TweenA.Add(gameObject, 0.1f, 1f).From(0);
			SoundController.Instance.PlaySE(2001033);
		}

		public void CloseModal()
		{
			TweenA.Add(gameObject, 0.1f, 0).Then(() => {
				gameObject.SetActive(false);
				OnClose.OnNext(true);
			});
		}
	}
}
