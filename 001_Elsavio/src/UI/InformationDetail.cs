/*
 * Fills a detail view with the localized title and body of one information entry. When the entry
 * names a banner, it builds that banner image asynchronously and places it in the banner wrapper.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
	public class InformationDetail : MonoBehaviour
	{
		[SerializeField] private Text txtTitle;
		[SerializeField] private GameObject bannerWrapper;
		[SerializeField] private Text txtBody;

		public void SetDetail(Elsavio.Core.WebApi.Response.Information.Information informationData)
		{
			txtTitle.text = GlobalContainer.LocalizationManager.GetText(informationData.TitleTextKey);
			txtBody.text = GlobalContainer.LocalizationManager.GetText(informationData.BodyTextKey);

			// The wrapper is activated only once the image arrives. The image sits at unit scale,
			// 20 units above the wrapper's centre.
			if (!String.IsNullOrEmpty(informationData.BannerInformation)) {
				GlobalContainer.BannerFactory.BuildInformationUIImage(informationData.BannerInformation).Do(img => {
					img.transform.SetParent(bannerWrapper.transform);
					img.transform.localScale = new Vector3(1f, 1f, 1f);
					img.transform.localPosition = new Vector3(0f, 20f, 0f);
					bannerWrapper.SetActive(true);
				}).Subscribe(_ => {

				});
			}
		}
	}
}
