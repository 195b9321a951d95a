/*
 * Drives the player status modal. A face button showing the avatar, name and level opens a panel
 * with account, experience, VIP and guild details, plus buttons for avatar, name, help,
 * notifications, sound, gems, links, agreement, login scene and achievements. Start wires the
 * buttons' clicks and sounds, and routes results from the avatar and name panels through web API
 * calls that update the shown values on a response. SetPlayerStatus and SetGuildInfo are called
 * from outside to fill the texts. OpenPlayerStatus and ClosePlayerStatus toggle the panel and its
 * overlay and keep the back-button modal state in step.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using Elsavio.Player;
using Elsavio.Core.WebApi.Response.Players;
using Elsavio.Core.WebApi.Response.Master;

namespace Elsavio.UI
{
    public class PlayerStatusController : MonoBehaviour
    {
        [SerializeField] Image imgPlayerAvatar = null;
        [SerializeField] BtnCommon btnOpenPlayerStatus = null;
        [SerializeField] BtnCommon btnPlayerStatusOverlay = null;
        [SerializeField] BtnCommon btnClose = null;
        [SerializeField] BtnCommon btnVipDetail = null;
        [SerializeField] BtnCommon btnChangeAvatar = null;
        [SerializeField] BtnCommon btnChangeName = null;
        [SerializeField] BtnCommon btnHelp = null;
        [SerializeField] BtnCommon btnPushNotification = null;
        [SerializeField] BtnCommon btnSoundSetting = null;
        [SerializeField] BtnCommon btnGemInformation = null;
        [SerializeField] BtnCommon btnOfficialSite = null;
        [SerializeField] BtnCommon btnWiki = null;
        [SerializeField] BtnCommon btnGoToLoginScene = null;
        [SerializeField] BtnCommon btnAgreement = null;
        [SerializeField] BtnCommon btnTwitter = null;
        [SerializeField] BtnCommon btnAchievement = null;
        [SerializeField] GameObject statusContainer = null;
        [SerializeField] ChangeAvatarPanel changeAvatarPanel = null;
        [SerializeField] ChangeNamePanel changeNamePanel = null;
        [SerializeField] AlertModal ngWordAlert = null;
        [SerializeField] HelpPanel helpPanel = null;
        [SerializeField] PushNotificationSettingPanel pushNotificationSettingPanel = null;
        [SerializeField] SoundSettingPanel soundSettingPanel = null;
        [SerializeField] GemInformationPanel gemInformationPanel = null;
        [SerializeField] OpenURLPanel officialSitePanel = null;
        [SerializeField] OpenURLPanel wikiPanel = null;
        [SerializeField] OpenURLPanel twitterPanel = null;
        [SerializeField] GoToLoginScenePanel goToLoginScenePanel = null;
        [SerializeField] AgreementPanel agreementPanel = null;
        [SerializeField] GameObject guildNameWrapper = null;
        [SerializeField] GameObject guildIDWrapper = null;
        [SerializeField] Text txtFacePlayerLevel = null;
        [SerializeField] Text txtFacePlayerName = null;
        [SerializeField] Text txtPlayerName = null;
        [SerializeField] Text txtPlayerLevel = null;
        [SerializeField] Text txtCurrentPlayerExp = null;
        [SerializeField] Text txtNeedPlayerExp = null;
        [SerializeField] Text txtAccountId = null;
        [SerializeField] Text txtVipLevel = null;
        [SerializeField] Text txtCurrentVipExp = null;
        [SerializeField] Text txtNeedVipExp = null;
        [SerializeField] Text txtGuildName = null;
        [SerializeField] Text txtGuildID = null;
        [SerializeField] RectTransform vipExpBar = null;
        [SerializeField] GameObject processing = null;
        /// <summary>
        /// Created in Start, so the avatar and name handlers rely on Start having run before those
        /// panels fire.
        /// </summary>
        WebApiRequester webAPIRequester;
        /// <summary>
        /// Character ID of the avatar currently shown. SetPlayerStatus compares it to skip
        /// reloading an unchanged thumbnail, and it is passed to the avatar panel when that panel
        /// opens.
        /// </summary>
        uint avatarID = 0;
        /// <summary>
        /// True from OpenPlayerStatus until the fade in ClosePlayerStatus completes; back presses
        /// close the panel only while it is set.
        /// </summary>
        bool isOpen = false;

        void Start ()
        {
            webAPIRequester = new WebApiRequester();

            changeAvatarPanel.OnChangeAvatar.Subscribe (data => {
                // Shows a processing indicator while the request runs; it is hidden inside the Do
                // callback once a response value arrives.
                processing.SetActive (true);
                // The request sends the "PlayerCharacterID" entry, while the thumbnail is loaded
                // by the "CharacterID" entry. The empty Subscribe below is what attaches to the
                // sequence, so that the Do side effects run.
                webAPIRequester.ChangeAvatar (data["PlayerCharacterID"]).Do (_ => {
                    avatarID = data["CharacterID"];
                    imgPlayerAvatar.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<UnityEngine.Sprite> (avatarID, "thumb_1");
                    // The face button gets the same sprite, so the avatar on the closed panel
                    // matches the one inside it.
                    btnOpenPlayerStatus.GetComponent<Image> ().sprite = imgPlayerAvatar.sprite;
                    processing.SetActive (false);
                }).Subscribe (_ => {
                });
            });

            changeNamePanel.OnDecideName.Subscribe (name => {
                processing.SetActive (true);
                // On a response the indicator is hidden first. An error with IncludingNgWordInName
                // set opens the NG word alert and leaves the name panel open, and any other error
                // changes nothing. A success writes the new name to both texts and closes the name
                // panel.
                webAPIRequester.ChangeName (name).Do (res => {
                    processing.SetActive (false);
                    if (res.Error != null) {
                        if (res.Error.IncludingNgWordInName) {
                            ngWordAlert.OnOpen ();
                        }
                    } else {
                        txtFacePlayerName.text = name;
                        txtPlayerName.text = name;
                        changeNamePanel.CloseChangeNamePanel ();
                    }
                }).Subscribe (_ => {
                });
            });

            btnVipDetail.OnEnableClick.Subscribe (_ => {
                PlayerInfo.Instance.OpenVipTable(0);
            });

            btnVipDetail.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnOpenPlayerStatus.OnEnableClick.Subscribe (_ => {
                OpenPlayerStatus ();
            });

            btnOpenPlayerStatus.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnChangeAvatar.OnEnableClick.Subscribe (_ => {
                changeAvatarPanel.OpenChangeAvatarPanel (avatarID);
            });

            btnChangeAvatar.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnChangeName.OnEnableClick.Subscribe (_ => {
                changeNamePanel.OpenChangeNamePanel ();
                // Unlike the other sub-panel buttons, this one also registers a child modal with
                // the back-button controller itself.
                BackButtonController.Instance.IsModalChildOpen (true);
            });

            btnChangeName.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnHelp.OnEnableClick.Subscribe (_ => {
                helpPanel.OpenHelpPanel ();
            });

            btnHelp.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnPushNotification.OnEnableClick.Subscribe (_ => {
                pushNotificationSettingPanel.OpenPushNotificationSettingPanel ();
            });

            btnPushNotification.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnSoundSetting.OnEnableClick.Subscribe (_ => {
                soundSettingPanel.OpenSoundSettingPanel ();
            });

            btnSoundSetting.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnGemInformation.OnEnableClick.Subscribe (_ => {
                gemInformationPanel.OpenGemInformationPanel ();
            });

            btnGemInformation.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnOfficialSite.OnEnableClick.Subscribe (_ => {
                officialSitePanel.OpenPanel();
            });

            btnOfficialSite.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            // The wiki button is enabled, and given click and sound handlers, only when the config
            // master returns a non-empty wiki URL; otherwise it is disabled and gets no handlers.
            if (string.IsNullOrEmpty (GlobalContainer.MasterManager.ConfigMaster.GetOfficialWikiUrl ())) {
                btnWiki.SetEnable (false);
            } else {
                btnWiki.SetEnable (true);
                btnWiki.OnEnableClick.Subscribe (_ => {
                    wikiPanel.OpenPanel();
                });

                btnWiki.OnPlaySE.Subscribe (_ => {
                    SoundController.Instance.PlaySE(2001001);
                });
            }

            btnGoToLoginScene.OnEnableClick.Subscribe (_ => {
                goToLoginScenePanel.OpenPanel();
            });

            btnGoToLoginScene.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnAgreement.OnEnableClick.Subscribe (_ => {
                agreementPanel.OpenAgreementPanel();
            });

            btnAgreement.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnTwitter.OnEnableClick.Subscribe (_ => {
                twitterPanel.OpenPanel();
            });

            btnTwitter.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnAchievement.OnEnableClick.Subscribe (_ => {
                // Achievements are shown through the Google Play Games manager, not through a
                // panel of this controller.
                GlobalContainer.GooglePlayGameServiceManager.ShowAchievements ();
            });

            btnAchievement.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            btnClose.OnEnableClick.Subscribe (_ => {
                ClosePlayerStatus ();
            });

            btnClose.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001003);
            });

            btnPlayerStatusOverlay.OnEnableClick.Subscribe (_ => {
                ClosePlayerStatus ();
            });

            btnPlayerStatusOverlay.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001003);
            });

            // AddTo(this) ties this subscription to the component's lifetime, so it is disposed
            // when the component is destroyed.
            BackButtonController.Instance.OnCloseModal.Subscribe (_ => {
                if (!isOpen) return;
                
                ClosePlayerStatus();
                SoundController.Instance.PlaySE(2001003);

            }).AddTo(this);
        }

        void OpenPlayerStatus ()
        {
            isOpen = true;
            // The overlay is activated together with the panel, so a click outside the container
            // closes it.
            btnPlayerStatusOverlay.gameObject.SetActive (true);
            statusContainer.gameObject.SetActive (true);
            TweenA.Add (statusContainer, 0.1f, 1).From (0);
            BackButtonController.Instance.IsModalOpen (true);
        }

        void ClosePlayerStatus ()
        {
            // State is cleared only after the 0.1 second fade to alpha 0 ends, so isOpen stays
            // true while the panel fades out.
            TweenA.Add (statusContainer, 0.1f, 0).Then (() => {
                isOpen = false;
                statusContainer.gameObject.SetActive (false);
                btnPlayerStatusOverlay.gameObject.SetActive (false);
                BackButtonController.Instance.IsModalOpen (false);
            });
        }

        public void SetPlayerStatus (Elsavio.Core.WebApi.Response.PlayerStatus playerStatus)
        {
            // The needed-experience values come from the level master records for the current
            // player and VIP levels; when no player level record is found, the text shows "0".
            var playerLevelData = GlobalContainer.MasterManager.LevelMaster.GetPlayerLevelByLevel (playerStatus.Level);
            var playerVipData = GlobalContainer.MasterManager.LevelMaster.GetPlayerVipLevelByLevel (playerStatus.VipLevel);
            var currentVipExp = playerStatus.VipExpInLevel;
            var nowExpBar = 0f;
            // The bar is shifted left by the unfilled share of its own width. Example: width 200,
            // VipExpInLevel 30 and a VIP record Exp of 100 give 200 - 200*30/100 = 140, so the
            // bar's x becomes -140, moving it left by the 70% still missing.
            nowExpBar = vipExpBar.sizeDelta.x - (vipExpBar.sizeDelta.x * currentVipExp / playerVipData.Exp);

            txtFacePlayerLevel.text = playerStatus.Level.ToString();
            txtFacePlayerName.text = playerStatus.Name.ToString();
            txtPlayerLevel.text = playerStatus.Level.ToString();
            txtPlayerName.text = playerStatus.Name;
            txtCurrentPlayerExp.text = playerStatus.ExpInLevel.ToString();
            // A null level record yields "0" instead of a value.
            txtNeedPlayerExp.text = playerLevelData == null ? "0" : playerLevelData.Exp.ToString();
            txtAccountId.text = playerStatus.PlayerID.ToString();
            txtVipLevel.text = playerStatus.VipLevel.ToString();
            txtCurrentVipExp.text = currentVipExp.ToString();
            txtNeedVipExp.text = playerVipData.Exp.ToString();
            // The negative offset moves the bar left by the unfilled amount computed above.
            vipExpBar.transform.localPosition = new Vector3(-nowExpBar, 0, 0);

            // Reloads the thumbnail when the avatar changed or the server reports 0. With 0,
            // character 101 is shown instead, and because avatarID then holds 101, the reload runs
            // again on each call while the server value stays 0.
            if (avatarID != playerStatus.AvatarCharacterID || playerStatus.AvatarCharacterID == 0) {
                if (playerStatus.AvatarCharacterID == 0) {
                    avatarID = 101;
                } else {
                    avatarID = playerStatus.AvatarCharacterID;
                }

                imgPlayerAvatar.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<UnityEngine.Sprite> (avatarID, "thumb_1");
                // The face button is kept in step with the panel avatar here as well.
                btnOpenPlayerStatus.GetComponent<Image> ().sprite = imgPlayerAvatar.sprite;
            }
        }

        public void SetGuildInfo (Elsavio.Core.WebApi.Response.Guild.Guild guildData)
        {
            // Guilds of the Beginner category show a localized name in place of the server-side
            // name.
            if (guildData.Category == Elsavio.Core.Game.Guild.GuildCategory.Beginner) {
                txtGuildName.text = GlobalContainer.LocalizationManager.GetText ("UI.Noun.BeginnerGuildName");
            } else {
                txtGuildName.text = guildData.Name;
            }

            // The guild ID is shown for every category, Beginner included.
            txtGuildID.text = guildData.ID.ToString ();
            // This class only ever activates the guild rows; nothing here hides them again.
            guildNameWrapper.SetActive (true);
            guildIDWrapper.SetActive (true);
        }
    }
}
