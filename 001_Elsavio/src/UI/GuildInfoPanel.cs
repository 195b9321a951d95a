/*
 * A Unity panel that shows one guild's details and lets the player join it, ask to join it, or
 * withdraw that request. SetGuildInfo fills the texts and picks one of three state methods by
 * guild category, and these show or hide the badges and action buttons. Start wires the buttons:
 * each action shows the processing overlay, calls the guild web API, then opens an alert and, on
 * success, reloads the scene or swaps the request and cancel buttons and emits on a public
 * subject. SetGuildInfo must run before any action button is used, since every action reads
 * guildData.ID.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Uween;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.Game.Guild;
using GuildData = Elsavio.Core.WebApi.Response.Guild.Guild;

namespace Elsavio.UI
{
    /// <summary>
    /// Panel showing a guild's details.
    /// </summary>
    public class GuildInfoPanel : MonoBehaviour
    {
        [SerializeField] BtnCommon btnClose;
        [SerializeField] BtnCommon btnCloseOverlay;
        [SerializeField] Text txtGuildID;
        [SerializeField] Text txtGuildName;
        [SerializeField] Text txtCurrentMemberNum;
        [SerializeField] Text txtMaxMemberNum;
        [SerializeField] Text txtNeedLevel;
        [SerializeField] Text txtGuildIntroduction;
        [SerializeField] GameObject nounBeginner;
        [SerializeField] GameObject nounOpen;
        [SerializeField] GameObject nounClose;
        [SerializeField] GameObject memberNumSeparator;
        [SerializeField] BtnCommon btnJoin;
        [SerializeField] BtnCommon btnRequest;
        [SerializeField] BtnCommon btnCancelRequest;
        [SerializeField] AlertModal alertJoinError;
        [SerializeField] AlertModal alertRequestJoin;
        [SerializeField] AlertModal alertCancelRequest;
        [SerializeField] AlertModal alertCannotCancelRequest;
        [SerializeField] GameObject processing;

        /// <summary>
        /// Null until SetGuildInfo is called; the state methods and the web calls read its ID.
        /// </summary>
        GuildData guildData;
        bool isBeginner;
        /// <summary>
        /// True from Open until Close's fade-out finishes; the back-button handler does nothing
        /// while it is false.
        /// </summary>
        bool isOpen;

        /// <summary>
        /// Emits the guild after a request to join succeeds; OnCancelRequest emits true after a
        /// cancel succeeds.
        /// </summary>
        public Subject<GuildData> OnRequestGuild = new Subject<GuildData>();
        public Subject<bool> OnCancelRequest = new Subject<bool>();

        void Start()
        {
            // Both close buttons and the back button take the same path: Close, then tell
            // BackButtonController the modal is gone, which Close itself does not do.
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                Close();
                BackButtonController.Instance.IsModalOpen(false);
            });
            btnClose.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);
            });
            btnCloseOverlay.OnEnableClick.Subscribe(_ =>
            {
                Close();
                BackButtonController.Instance.IsModalOpen(false);
            });
            btnCloseOverlay.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);
            });
            btnJoin.OnEnableClick.Subscribe(_ =>
            {
                JoinGuild();
            });
            btnJoin.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001001u);
            });
            btnRequest.OnEnableClick.Subscribe(_ =>
            {
                RequestJoin();
            });
            btnRequest.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001001u);
            });
            btnCancelRequest.OnEnableClick.Subscribe(_ =>
            {
                CancelRequest();
            });
            btnCancelRequest.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);
            });
            // Only this subscription is tied to the panel's lifetime through AddTo; it plays its
            // own sound because no button click is involved.
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                BackButtonController.Instance.IsModalOpen(false);
                SoundController.Instance.PlaySE(2001003u);
            }).AddTo(this);
        }

        /// <summary>
        /// The empty Subscribe at the end is what runs the chain, so the Do callback acts on each
        /// response that arrives.
        /// </summary>
        void JoinGuild()
        {
            processing.SetActive(true);
            Elsavio.Guild.WebApiRequester.Join(guildData.ID).Do((JoinResponse data) =>
            {
                processing.SetActive(false);
                // The overlay is hidden before the error check, so it clears on both outcomes.
                if (data.Error != null)
                {
                    alertJoinError.OnOpen();
                }
                else
                {
                    // On success the active scene is reloaded by name through UILoading rather
                    // than changing this panel.
                    var sceneName = SceneManager.GetActiveScene().name;
                    UILoading.Instance.LoadScene(sceneName);
                }
            }).Subscribe(_ => { });
        }

        /// <summary>
        /// A failed request opens the same alert as a failed join.
        /// </summary>
        void RequestJoin()
        {
            processing.SetActive(true);
            Elsavio.Guild.WebApiRequester.Request(guildData.ID).Do((HandleRequestResponse data) =>
            {
                processing.SetActive(false);
                if (data.Error != null)
                {
                    alertJoinError.OnOpen();
                }
                else
                {
                    // On success the request button gives way to the cancel button, so the panel
                    // stays consistent without calling SetGuildInfo again.
                    alertRequestJoin.OnOpen();
                    btnRequest.gameObject.SetActive(false);
                    btnCancelRequest.gameObject.SetActive(true);
                    OnRequestGuild.OnNext(guildData);
                }
            }).Subscribe(_ => { });
        }

        void CancelRequest()
        {
            processing.SetActive(true);
            // Takes no guild ID, unlike Join and Request; the shown code only cancels through this
            // parameterless call.
            Elsavio.Guild.WebApiRequester.CancelRequest().Do((HandleRequestResponse data) =>
            {
                processing.SetActive(false);
                if (data.Error != null)
                {
                    // Cancel failure has its own alert, separate from the join error alert.
                    alertCannotCancelRequest.OnOpen();
                }
                else
                {
                    alertCancelRequest.OnOpen();
                    btnRequest.gameObject.SetActive(true);
                    btnCancelRequest.gameObject.SetActive(false);
                    OnCancelRequest.OnNext(true);
                }
            }).Subscribe(_ => { });
        }

        /// <summary>
        /// Replaces the name and introduction that SetGuildInfo just wrote with localized texts,
        /// hides the maximum count and its separator, and shows no action button.
        /// </summary>
        void SetBeginnerState()
        {
            var localizationManager = GlobalContainer.LocalizationManager;
            txtGuildName.text = localizationManager.GetText("UI.Noun.BeginnerGuildName");
            txtGuildIntroduction.text = localizationManager.GetText("UI.Alert.BeginnerGuildDescription");
            txtMaxMemberNum.gameObject.SetActive(false);
            memberNumSeparator.SetActive(false);
            nounBeginner.SetActive(true);
            nounOpen.SetActive(false);
            nounClose.SetActive(false);
            btnJoin.gameObject.SetActive(false);
            btnRequest.gameObject.SetActive(false);
            btnCancelRequest.gameObject.SetActive(false);
        }

        void SetOpenGuildState()
        {
            txtMaxMemberNum.gameObject.SetActive(true);
            memberNumSeparator.SetActive(true);
            nounBeginner.SetActive(false);
            nounOpen.SetActive(true);
            nounClose.SetActive(false);
            btnRequest.gameObject.SetActive(false);
            btnCancelRequest.gameObject.SetActive(false);
            // Join is hidden when this guild's ID equals the player's current guild ID; otherwise
            // it is shown.
            if (guildData.ID == PlayerInfo.Instance.GetPlayerStatus().GuildID)
            {
                btnJoin.gameObject.SetActive(false);
            }
            else
            {
                btnJoin.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// For a guild that is not the player's own, isRequesting picks exactly one of request or
        /// cancel; for the player's own guild both stay hidden.
        /// </summary>
        void SetCloseGuildState(bool isRequesting)
        {
            txtMaxMemberNum.gameObject.SetActive(true);
            memberNumSeparator.SetActive(true);
            nounBeginner.SetActive(false);
            nounOpen.SetActive(false);
            nounClose.SetActive(true);
            btnJoin.gameObject.SetActive(false);
            if (guildData.ID == PlayerInfo.Instance.GetPlayerStatus().GuildID)
            {
                btnRequest.gameObject.SetActive(false);
                btnCancelRequest.gameObject.SetActive(false);
            }
            else
            {
                btnRequest.gameObject.SetActive(!isRequesting);
                btnCancelRequest.gameObject.SetActive(isRequesting);
            }
        }

        public void SetGuildInfo(GuildData data, bool isRequesting)
        {
            guildData = data;
            // Computed first because the level text and the branch below both use it.
            isBeginner = guildData.Category == GuildCategory.Beginner;
            txtGuildID.text = guildData.ID.ToString();
            txtGuildName.text = guildData.Name;
            txtCurrentMemberNum.text = guildData.MemberNum.ToString();
            txtMaxMemberNum.text = guildData.MaxMemberNum.ToString();
            // Beginner guilds show "-" in place of a required level.
            txtNeedLevel.text = isBeginner ? "-" : guildData.NecessaryPlayerLevel.ToString();
            txtGuildIntroduction.text = guildData.Introduction;
            // A category outside these three calls no state method, so badge and button visibility
            // stays as the previous call left it.
            if (isBeginner)
            {
                SetBeginnerState();
            }
            else if (guildData.Category == GuildCategory.NormalOpen)
            {
                SetOpenGuildState();
            }
            else if (guildData.Category == GuildCategory.NormalClose)
            {
                SetCloseGuildState(isRequesting);
            }
        }

        /// <summary>
        /// Fades alpha from 0 to 1 over 0.1 seconds and reports the modal as open to the
        /// back-button controller.
        /// </summary>
        public void Open()
        {
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        /// <summary>
        /// Callers are expected to report the modal closed themselves.
        /// </summary>
        public void Close()
        {
            // isOpen is cleared and the object deactivated only in the Then callback, after the
            // 0.1-second fade to 0, so isOpen stays true during the fade.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
            });
        }
    }
}
