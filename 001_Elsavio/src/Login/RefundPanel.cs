/*
 * Drives a four-step refund form: an info view, an input form, a confirmation view and a done
 * view, which the private Open methods switch between by toggling the box objects. SetRefundData
 * fills the player's ID, name and amount into all three views and decides which alert or whether
 * the refund menu button appears; that button leads to the form. ConfirmInput sends the typed
 * values to the server for validation and opens the confirm view only on success, where
 * OpenConfirm copies the inputs into the confirm labels. SendRefund then submits those labels, so
 * what is sent is exactly what the player saw.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

using WebApiResponse = Elsavio.Core.WebApi.Response.Refund;
using ElsavioGame = Elsavio.Core.Game.Refund;

namespace Elsavio.Login
{
    public class RefundPanel : MonoBehaviour
    {
        /// <summary>
        /// Step containers toggled by the Open methods; doneBox is only turned on by a successful
        /// SendRefund and only turned off by OpenInfo.
        /// </summary>
        [SerializeField] GameObject infoBox = null;
        [SerializeField] GameObject refundBox = null;
        [SerializeField] GameObject confirmBox = null;
        [SerializeField] GameObject doneBox = null;

        [SerializeField] ScrollRect infoScroller = null;

        [SerializeField] BtnCommon btnRefundMenu = null;
        [SerializeField] BtnCommon btnBack = null;
        [SerializeField] BtnCommon btnConfirm = null;
        [SerializeField] BtnCommon btnReEdit = null;
        [SerializeField] BtnCommon btnDecide = null;
        [SerializeField] BtnCommon btnReturn = null;

        [SerializeField] GameObject refundDescription = null;
        [SerializeField] GameObject customerInformationWrapper = null;

        /// <summary>
        /// Status alerts: alertNotTarget and alertIsApplied are chosen in SetRefundData, and
        /// alertIsApplied is also raised after a successful submission, while the two format alerts
        /// are set by ConfirmInput from the server's error flags and cleared before each new
        /// attempt.
        /// </summary>
        [SerializeField] GameObject alertNotTarget = null;
        [SerializeField] GameObject alertIsApplied = null;
        [SerializeField] GameObject alertMailAddressError = null;
        [SerializeField] GameObject alertAccountNumberError = null;

        [SerializeField] Text txtAccountTypeSelector = null;
        [SerializeField] Dropdown accountTypeSelector = null;

        [SerializeField] Text txtAccountID = null;
        [SerializeField] Text txtPlayerName = null;
        [SerializeField] Text txtRefundAmount = null;

        /// <summary>
        /// Form labels that repeat the player's data, plus the editable fields; the values sent
        /// come from the InputFields' text, and ResetForm clears the fields after a failed
        /// submission.
        /// </summary>
        [SerializeField] Text txtInputAccountID = null;
        [SerializeField] Text txtInputPlayerName = null;
        [SerializeField] Text txtInputRefundAmount = null;
        [SerializeField] InputField inputMailAddress = null;
        [SerializeField] InputField inputBankName = null;
        [SerializeField] InputField inputBranchName = null;
        [SerializeField] InputField inputAccountNumber = null;
        [SerializeField] InputField inputAccountHolder = null;
        
        /// <summary>
        /// Confirmation labels; OpenConfirm fills the last six from the form, and SendRefund reads
        /// five of them back as the values to submit, taking the account type from the dropdown
        /// instead.
        /// </summary>
        [SerializeField] Text txtConfirmAccountID = null;
        [SerializeField] Text txtConfirmPlayerName = null;
        [SerializeField] Text txtConfirmRefundAmount = null;
        [SerializeField] Text txtConfirmMailAddress = null;
        [SerializeField] Text txtConfirmBankName = null;
        [SerializeField] Text txtConfirmBranchName = null;
        [SerializeField] Text txtConfirmAccountType = null;
        [SerializeField] Text txtConfirmAccountNumber = null;
        [SerializeField] Text txtConfirmAccountHolder = null;
        
        [SerializeField] UI.AlertModal responseAlert = null;
        /// <summary>
        /// Loading overlay, shown while a request is pending and hidden when its response arrives.
        /// </summary>
        [SerializeField] GameObject processing = null;

        void Start()
        {
            var localizationManager = GlobalContainer.LocalizationManager;

            // Sets the application-wide target frame rate to 60 when this panel starts.
            Application.targetFrameRate = 60;

            txtAccountTypeSelector.text = localizationManager.GetText("Refund.Noun.AccountTypeNormal");
            // Localizes the dropdown labels; index 0 must be the normal account type and index 1
            // the current type, matching how ConfirmInput, OpenConfirm and SendRefund map the
            // dropdown value, so the dropdown needs at least two options.
            accountTypeSelector.options[0].text = localizationManager.GetText("Refund.Noun.AccountTypeNormal");
            accountTypeSelector.options[1].text = localizationManager.GetText("Refund.Noun.AccountTypeCurrent");

            // Navigation wiring: the menu and re-edit buttons open the form, back and return go to
            // the info view, confirm validates and decide submits; each button's sound effect is
            // subscribed separately through OnPlaySE.
            btnRefundMenu.OnEnableClick.Subscribe(_ => 
            {
                OpenRefund();
            });        
            btnRefundMenu.OnPlaySE.Subscribe(_ => 
            {
                UI.SoundController.Instance.PlaySE(2001001);
            });        

            btnBack.OnEnableClick.Subscribe(_ => 
            {
                OpenInfo();
            });        
            btnBack.OnPlaySE.Subscribe(_ => 
            {
                UI.SoundController.Instance.PlaySE(2001003);
            });        

            btnConfirm.OnEnableClick.Subscribe(_ => 
            {
                ConfirmInput();
            });        
            btnConfirm.OnPlaySE.Subscribe(_ => 
            {
                UI.SoundController.Instance.PlaySE(2001001);
            });        

            btnReEdit.OnEnableClick.Subscribe(_ => 
            {
                OpenRefund();
            });        
            btnReEdit.OnPlaySE.Subscribe(_ => 
            {
                UI.SoundController.Instance.PlaySE(2001003);
            });        

            btnDecide.OnEnableClick.Subscribe(_ => 
            {
                SendRefund();
            });        
            btnDecide.OnPlaySE.Subscribe(_ => 
            {
                UI.SoundController.Instance.PlaySE(2001001);
            });        

            btnReturn.OnEnableClick.Subscribe(_ => 
            {
                OpenInfo();
            });        
            btnReturn.OnPlaySE.Subscribe(_ => 
            {
                UI.SoundController.Instance.PlaySE(2001003);
            });        
        }

        /// <summary>
        /// Shows the info view and also activates the panel's own GameObject, which is how
        /// SetRefundData and ShowEndMessage make the panel visible.
        /// </summary>
        void OpenInfo()
        {
            infoBox.SetActive(true);
            refundBox.SetActive(false);
            confirmBox.SetActive(false);
            doneBox.SetActive(false);

            this.gameObject.SetActive(true);
        }

        void OpenRefund()
        {
            // Clears leftover format errors so returning from the confirm view starts without
            // stale alerts.
            alertMailAddressError.SetActive(false);
            alertAccountNumberError.SetActive(false);

            infoBox.SetActive(false);
            refundBox.SetActive(true);
            confirmBox.SetActive(false);
        }            
        
        /// <summary>
        /// Reads InputField.text rather than the displayed textComponent, so the whole value is
        /// sent even when it is wider than the field. The server validates the values; only a success moves on
        /// to the confirm step.
        /// </summary>
        void ConfirmInput()
        {
            var inputMailAddressString = this.inputMailAddress.text;
            var inputBankNameString = this.inputBankName.text;
            var inputBranchNameString = this.inputBranchName.text;
            // Dropdown index 0 maps to Normal and any other index to Current; e.g. value 1 sends
            // Current.
            var seletedAccountType = (ElsavioGame.AccountType)(accountTypeSelector.value == 0 ? ElsavioGame.AccountType.Normal : ElsavioGame.AccountType.Current);
            var inputAccountNumberString = this.inputAccountNumber.text;
            var inputAccountHolderString = this.inputAccountHolder.text;

            // Hides both format alerts before the request so only the result of this attempt is
            // shown.
            alertMailAddressError.SetActive(false);
            alertAccountNumberError.SetActive(false);

            this.processing.SetActive(true);
            // Do only runs for responses that reach a subscriber, so the empty Subscribe at the
            // end is what lets this handler run.
            Elsavio.Refund.WebApiRequester.RefundConfirm(inputMailAddressString, inputBankNameString, inputBranchNameString, seletedAccountType, inputAccountNumberString, inputAccountHolderString)
                .Do(res => {
                    this.processing.SetActive(false);
                    // A response counts as failed if Success is false or an Error object is
                    // present. The mail-address error takes precedence over the account-number
                    // error, so at most one field alert appears; any other failure opens the
                    // generic response alert.
                    if (res.Success == false || res.Error != null)
                    {
                        if (res.Error != null && res.Error.MailAddressFormatError)
                        {
                            alertMailAddressError.SetActive(true);                      
                        }
                        else if (res.Error != null && res.Error.AccountNumberFormatError)
                        {
                            alertAccountNumberError.SetActive(true);                      
                        }
                        else {
                            responseAlert.OnOpen();
                        }
                    }
                    else {
                        OpenConfirm();
                    }

                })
                .Subscribe(_ => {});
            
        }

        void OpenConfirm()
        {
            var localizationManager = GlobalContainer.LocalizationManager;

            txtConfirmMailAddress.text = this.inputMailAddress.text;
            txtConfirmBankName.text = this.inputBankName.text;
            txtConfirmBranchName.text = this.inputBranchName.text;
            // Shows the localized type name, using the same index-0-is-normal rule as the request.
            txtConfirmAccountType.text = accountTypeSelector.value == 0 ? localizationManager.GetText("Refund.Noun.AccountTypeNormal") : localizationManager.GetText("Refund.Noun.AccountTypeCurrent");
            txtConfirmAccountNumber.text = this.inputAccountNumber.text;
            txtConfirmAccountHolder.text = this.inputAccountHolder.text;

            refundBox.SetActive(false);
            confirmBox.SetActive(true);
        }


        void SendRefund()
        {
            // Reads the confirm labels rather than the InputFields; they hold the full values
            // copied in OpenConfirm, so the submitted data matches what was displayed for
            // confirmation.
            var inputMailAddressString = this.txtConfirmMailAddress.text;
            var inputBankNameString = this.txtConfirmBankName.text;
            var inputBranchNameString = this.txtConfirmBranchName.text;
            var seletedAccountType = (ElsavioGame.AccountType)(accountTypeSelector.value == 0 ? ElsavioGame.AccountType.Normal : ElsavioGame.AccountType.Current);
            var inputAccountNumberString = this.txtConfirmAccountNumber.text;
            var inputAccountHolderString = this.txtConfirmAccountHolder.text;

            this.processing.SetActive(true);
            Elsavio.Refund.WebApiRequester.RefundCreateTicket(inputMailAddressString, inputBankNameString, inputBranchNameString, seletedAccountType, inputAccountNumberString, inputAccountHolderString)
                .Do(res => {
                    this.processing.SetActive(false);
                    // Resets the info scroller to the top, since 1 is the top for a ScrollRect's
                    // vertical position.
                    this.infoScroller.verticalNormalizedPosition = 1.0f;

                    if (res.Success == false || res.Error != null)
                    {
                        // On failure the form is cleared and, once the 2.5-second TweenNull on
                        // this object completes, the panel returns to the info view, so the player
                        // has to enter the details again.
                        responseAlert.OnOpen();
                        ResetForm();
                        TweenNull.Add(this.gameObject, 2.5f).Then(delegate () 
                        {
                            processing.SetActive(false);
                            OpenInfo();
                        });   

                    }
                    else {
                        processing.SetActive(false);
                        // On success the refund menu button is hidden and the already-applied
                        // alert shown, so the info view no longer offers a new application.
                        btnRefundMenu.gameObject.SetActive(false);

                        alertIsApplied.SetActive(true);

                        confirmBox.SetActive(false);
                        doneBox.SetActive(true);
                    }
                })
                .Subscribe(_ => {});
        }

        void ResetForm()
        {
            inputMailAddress.text = string.Empty;
            inputBankName.text = string.Empty;
            inputBranchName.text = string.Empty;
            // Resets the account type to index 0, the normal type.
            accountTypeSelector.value = 0;
            inputAccountNumber.text = string.Empty;
            inputAccountHolder.text = string.Empty;
        }

        /// <summary>
        /// Puts the info view into a closing layout: the menu button and both status alerts are
        /// hidden and the description, customer information and scrolling are turned off, the same
        /// layout SetRefundData uses for IsAfterRefund or PlayerInfoNotFound.
        /// </summary>
        public void ShowEndMessage()
        {
            btnRefundMenu.gameObject.SetActive(false);
            alertNotTarget.SetActive(false);
            alertIsApplied.SetActive(false);
            infoScroller.enabled = false;
            refundDescription.SetActive(false);
            customerInformationWrapper.SetActive(false);

            OpenInfo();
        }

        public void SetRefundData(WebApiResponse.GetPlayerRefundResponse data)
        {            
            // Starts from a neutral state so the branches below only need to turn on the one
            // element that applies.
            btnRefundMenu.gameObject.SetActive(false);
            alertNotTarget.SetActive(false);
            alertIsApplied.SetActive(false);

            // Each value is written to the info, form and confirm labels so all three steps show
            // the same data.
            if (data.PlayerRefund != null)
            {
                var txtAccountID = data.PlayerRefund.PlayerID.ToString();
                this.txtConfirmAccountID.text = txtAccountID;
                txtInputAccountID.text = txtAccountID;
                this.txtAccountID.text = txtAccountID;

                var txtPlayerName = data.PlayerRefund.Name;
                this.txtConfirmPlayerName.text = txtPlayerName;
                this.txtInputPlayerName.text = txtPlayerName;
                this.txtPlayerName.text = txtPlayerName;

                // Formats the amount with group separators and no decimals, followed by a carriage
                // return; e.g. 1234567 becomes 1,234,567 under a culture that groups with commas.
                var txtRefundAmount = string.Format("{0:#,0}\r", data.PlayerRefund.RefundPrice);
                this.txtConfirmRefundAmount.text = txtRefundAmount;
                this.txtInputRefundAmount.text = txtRefundAmount;
                this.txtRefundAmount.text = txtRefundAmount;
            }

            if (data.Error != null)
            {

                // Error flags are checked in order and only the first match applies: missing
                // refund information hides the details entirely, not-target or a zero amount shows
                // the not-target alert, and IsApplied shows the already-applied alert; none of
                // these branches enables the refund menu.
                if (data.Error.IsAfterRefund || data.Error.PlayerInfoNotFound)
                {
                    infoScroller.enabled = false;
                    refundDescription.SetActive(false);
                    customerInformationWrapper.SetActive(false);
                }
                else if (data.Error.IsNotTarget || data.PlayerRefund.RefundPrice == 0)
                {
                    alertNotTarget.SetActive(true);
                }
                else if (data.Error.IsApplied)
                {
                    alertIsApplied.SetActive(true);
                }
            }
            else if (data.PlayerRefund.RefundPrice == 0) 
            {
                alertNotTarget.SetActive(true);
            }
            else {
                btnRefundMenu.gameObject.SetActive(true);
            }

            OpenInfo();
        }

        public void CheckInputEmpty()
        {
            // Enables the confirm button only when all five text fields are non-empty; a
            // whitespace-only value counts as filled, and the account type is not checked because
            // the dropdown always has an index.
            if (inputMailAddress.text == string.Empty
                || inputBankName.text == string.Empty
                || inputBranchName.text == string.Empty
                || inputAccountNumber.text == string.Empty
                || inputAccountHolder.text == string.Empty
            ) {
                btnConfirm.SetEnable(false);
            }
            else {
                btnConfirm.SetEnable(true);
            }
        }
    }
}
