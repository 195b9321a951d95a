/*
 * Drives the contact screen. Once player data has loaded, it shows the account ID and name. Send
 * checks the typed mail address and message and, only if both pass, shows them on a confirm panel.
 * OK sends the values captured when the panel opened, not the live input fields, as a support
 * ticket. isOpen lets the back key close the panel before it would leave the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Text.RegularExpressions;
using System.Collections;
using UniRx;
using Elsavio.WebApi;
using Uween;
using DG.Tweening;

namespace Elsavio.UI
{
	public class ContactController : MonoBehaviour
	{
		[SerializeField] Text txtAccountID;
		[SerializeField] Text txtUserName;
		[SerializeField] BtnCommon btnSend;

		[SerializeField] InputField inputMailAddress;
		[SerializeField] InputField inputMessage;
		[SerializeField] AlertModal alertInputMailAddress;
		[SerializeField] AlertModal alertInputMessage;
		[SerializeField] AlertModal alertCompleteSendMessage;
		
		[SerializeField] GameObject confirmPanel;
		[SerializeField] Text txtConfirmMailAddress;
		[SerializeField] Text txtConfirmMessage;
		[SerializeField] BtnCommon btnOK;
		[SerializeField] BtnCommon btnCancel;

		[SerializeField] GameObject processing;

		string mailAddress;
		string message;
		/// <summary>
		/// True while the confirm panel is shown; set on open and cleared only after the close fade
		/// finishes.
		/// </summary>
		bool isOpen = false;

		// Use this for initialization
		void Start()
		{
			btnSend.OnEnableClick.Subscribe(_ => OpenConfirmPanel());
			btnSend.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));

			btnOK.OnEnableClick.Subscribe(_ => SendMessage());
			btnOK.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001002));
			
			btnCancel.OnEnableClick.Subscribe(_ => CloseConfirmPanel());
			btnCancel.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));

			// The back key closes the confirm panel only while it is open; otherwise this handler
			// returns at once.
			BackButtonController.Instance.OnCloseModal.Subscribe(_=>{
				if (!isOpen) return;
				CloseConfirmPanel();
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);

			// Back always returns to the Main scene, whether or not the panel is open.
			BackButtonController.Instance.OnBack.Subscribe(_=>{
				UILoading.Instance.LoadScene("Main");
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);
			StartCoroutine(OnLoading());
		}

		IEnumerator OnLoading()
		{
			// Polls once per frame until player info is loaded, because the ID and name are read
			// from it.
			while(!PlayerInfo.Instance.isLoad){
				yield return new WaitForEndOfFrame();
			}
			txtAccountID.text = PlayerInfo.Instance.GetPlayerStatus().PlayerID.ToString();
			txtUserName.text = PlayerInfo.Instance.GetPlayerStatus().Name;

			UILoading.Instance.HideLoading();
			SoundController.Instance.PlayBGM(1004001);
		}

		bool IsNullOrWhiteSpace(string value)
		{
			if (value == null) return true;
			// Whitespace-only text such as "   " trims to empty and counts as blank.
			return value.Trim() == string.Empty;
		}

		void CloseConfirmPanel(){
			TweenA.Add( confirmPanel, 0.1f, 0f ).Then(()=>{
				isOpen = false;
				confirmPanel.SetActive(false);
				BackButtonController.Instance.IsModalOpen(false);
			});
		}

		void OpenConfirmPanel(){
			// Only checks that the address contains an @: "a@" passes, while "abc" opens the mail
			// alert.
			var regexp = new Regex("@");
			mailAddress = inputMailAddress.text;
			message = inputMessage.text;
			
			if( string.IsNullOrEmpty( mailAddress ) || IsNullOrWhiteSpace(mailAddress) ) {
				alertInputMailAddress.OnOpen();
				return;
			}
			if (!regexp.Match(mailAddress).Success){
				alertInputMailAddress.OnOpen();
				return;
			}

			if( string.IsNullOrEmpty(message) || IsNullOrWhiteSpace(message)) {
				alertInputMessage.OnOpen();
				return;
			}

			txtConfirmMailAddress.text = mailAddress;
			txtConfirmMessage.text = message;

			isOpen = true;
			confirmPanel.SetActive(true);

			TweenA.Add( confirmPanel, 0.1f, 1f ).From(0f);
			BackButtonController.Instance.IsModalOpen(true);
		}

		void SendMessage(){
			processing.SetActive(true);
			// Uses the address and message saved by OpenConfirmPanel. When Success is false, the
			// overlay hides but the panel and inputs stay as they were.
			CustomerSupport.WebApiRequester.CreateTicket(mailAddress, message)
				.Do(data=>{
					processing.SetActive(false);
					if (data.Success) {
						alertCompleteSendMessage.OnOpen();
						inputMailAddress.text = string.Empty;
						inputMessage.text = string.Empty;
						CloseConfirmPanel();
					}
				}).Subscribe(_=>{});
		}
	}
}
