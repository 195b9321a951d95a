/*
 * Runs the gacha screen. It fetches the list of gacha entry points, waits until that list and the
 * player info are both loaded, then sends each entry to a Set method by category and lot count.
 * Each draw is a GachaType value, and that value minus one indexes the per-draw arrays canLotList,
 * isSetList, btnGachaList, confirmPanelList and btnCloseConfirmList. A tapped draw button opens
 * its confirm panel, or a shortage alert when canLotList is false. Confirming calls a Draw method,
 * which posts a lot request, charges the spent currency locally, rechecks the draws that share
 * that currency, and passes the response to GachaResult.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using UniRx;
using Uween;
using DG.Tweening;

using Elsavio.Core.WebApi.Response.Gacha;
using Elsavio.Core.WebApi.Response.Suggestion;
using Elsavio.Gacha;
using Elsavio.Suggestion;
using Elsavio.Quest;
using Elsavio.Core.Game.Suggestion;


namespace Elsavio.UI
{
    /// <summary>
    /// Start wires all handlers once, so the inspector arrays must be assigned before the scene
    /// starts. btnCloseConfirmList and confirmPanelList need at least as many entries as
    /// btnGachaList, because Start and the click handlers index them with the same slot numbers.
    /// </summary>
    public class GachaController : MonoBehaviour {

        /// <summary>
        /// Values start at 1, and the code subtracts one everywhere to get an array slot, so Normal
        /// is slot 0 and LuckyBag3 is slot 12. Reordering or inserting members shifts every slot
        /// used by btnGachaList, canLotList and confirmPanelList. It also shifts the hard-coded
        /// numbers in the draw-button alert choice. The int sent by GachaResult.OnGachaAgain is
        /// cast back to this enum.
        /// </summary>
        public enum GachaType {
            Normal = 1,
            NormalMulti,
            Hero,
            HeroMulti,
            Guild,
            Tutorial,
            FirstHeroMulti,
            VIP,
            Event,
            EventMulti,
            LuckyBag1,
            LuckyBag2,
            LuckyBag3
        }

        /// <summary>
        /// Holds the list of draw buttons. It fades out and is deactivated while a confirm panel is
        /// open, and CloseConfirm brings it back.
        /// </summary>
        [SerializeField] private GameObject gachaSelectContainer;
        [SerializeField] private ScrollRect gachaSideBar;
        /// <summary>
        /// One draw button per GachaType slot. The int each button emits on click is used directly
        /// as the slot for canLotList and confirmPanelList.
        /// </summary>
        [SerializeField] private BtnCommon[] btnGachaList;
        [SerializeField] private BtnCommon btnDecideNormalGacha;
        [SerializeField] private BtnCommon btnDecideNormalMultiGacha;
        [SerializeField] private BtnCommon btnDecideHeroGacha;
        [SerializeField] private BtnCommon btnDecideHeroMultiGacha;
        [SerializeField] private BtnCommon btnDecideGuildGacha;
        [SerializeField] private BtnCommon btnDecideVIPGacha;
        [SerializeField] private BtnCommon btnDecideFirstHeroMultiGacha;
        [SerializeField] private BtnCommon btnDecideEventGacha;
        [SerializeField] private BtnCommon btnDecideEventMultiGacha;
        [SerializeField] private BtnCommon btnDecideLuckyBagGacha1;
        [SerializeField] private BtnCommon btnDecideLuckyBagGacha2;
        [SerializeField] private BtnCommon btnDecideLuckyBagGacha3;
        [SerializeField] private BtnCommon btnDecideTutorialGacha;
        /// <summary>
        /// Tabs are matched by position with gachaPanelList and gachaCommentList in SwitchTab. Tab
        /// 4 holds the Mujiji draw, tab 5 the event draws and tab 6 the lucky bags.
        /// </summary>
        [SerializeField] private BtnCommon[] tabList;
        [SerializeField] private GameObject[] gachaPanelList;
        /// <summary>
        /// Detail buttons. The emitted index selects the entry stored at the same position in
        /// detailDataList: 0 normal multi, 1 hero multi, 2 guild, 3 VIP, 4 first hero multi, and 6
        /// to 8 lucky bags 1 to 3.
        /// </summary>
        [SerializeField] private BtnCommon[] btnDetailList;
        [SerializeField] private GachaDetailPanel detailPanel;
        /// <summary>
        /// Confirm panels indexed by GachaType minus one. The draw-button handler opens them and
        /// CloseConfirm fades them out.
        /// </summary>
        [SerializeField] private GameObject[] confirmPanelList;
        [SerializeField] private BtnCommon[] btnCloseConfirmList;
        /// <summary>
        /// Shows the lot response. It also raises the draw-again and end events that Start
        /// subscribes to.
        /// </summary>
        [SerializeField] private GachaResult gachaResult;
        [SerializeField] private Text txtNeedGoldToNormal;
        [SerializeField] private Text txtNeedGoldToNormalMulti;
        [SerializeField] private Text txtNeedGemToHero;
        [SerializeField] private Text txtNeedGemToHeroMulti;
        [SerializeField] private Text txtNeedMedalToGuild;
        [SerializeField] private Text txtNeedGemToVIP;
        [SerializeField] private Text txtNeedGemToFirstHeroMulti;
        [SerializeField] private Text txtNeedMedalToEvent;
        [SerializeField] private Text txtNeedMedalToEventMulti;
        [SerializeField] private Text txtNeedTicketToLuckyBag1;
        [SerializeField] private Text txtNeedTicketToLuckyBag2;
        [SerializeField] private Text txtNeedTicketToLuckyBag3;
        [SerializeField] private Text txtHaveGuildMedal;
        [SerializeField] private Text txtHaveEventMedal;
        [SerializeField] private Text txtHaveTicket;
        [SerializeField] private Text txtNormalMultiLotNum;
        [SerializeField] private Text txtHeroMultiLotNum;
        [SerializeField] private Text txtGuildLotNum;
        [SerializeField] private Text txtFirstHeroMultiLotNum;
        [SerializeField] private Text txtEventLotNum;
        [SerializeField] private Text txtEventMultiLotNum;

        [SerializeField] private Text txtNeedGoldToNormalConfirm;
        [SerializeField] private Text txtNeedGoldToNormalMultiConfirm;
        [SerializeField] private Text txtNeedGemToHeroConfirm;
        [SerializeField] private Text txtNeedGemToHeroMultiConfirm;
        [SerializeField] private Text txtNeedMedalToGuildConfirm;
        [SerializeField] private Text txtNeedGemToVIPConfirm;
        [SerializeField] private Text txtNeedGemToFirstHeroMultiConfirm;
        [SerializeField] private Text txtNeedMedalToEventConfirm;
        [SerializeField] private Text txtNeedMedalToEventMultiConfirm;
        [SerializeField] private Text txtNeedTicketToLuckyBagConfirm1;
        [SerializeField] private Text txtNeedTicketToLuckyBagConfirm2;
        [SerializeField] private Text txtNeedTicketToLuckyBagConfirm3;
        [SerializeField] private GameObject labelTabNormalFree;
        [SerializeField] private GameObject labelNormalFree;
        [SerializeField] private GameObject untilNormalFreeWrapper;
        [SerializeField] private GameObject labelTabHeroFree;
        [SerializeField] private Text txtNormalTimeToFree;
        [SerializeField] private Text txtRemainNormalFreeNum;
        [SerializeField] private Text txtMaxNormalFreeNum;
        [SerializeField] private Text txtRemainHeroFreeNum;
        [SerializeField] private Text txtMaxHeroFreeNum;
        [SerializeField] private Text txtRemainVipNum;
        [SerializeField] private Text txtMaxVipNum;
        [SerializeField] private Text txtRemainLuckyBagNum;
        [SerializeField] private Text txtMaxLuckyBagNum;
        [SerializeField] private GameObject startComment;
        [SerializeField] private GameObject gachaCommentWrappr;
        /// <summary>
        /// One comment text per tab, shown or hidden together with its tab in SwitchTab. The Set
        /// methods fill the texts from each entry's TextKey.
        /// </summary>
        [SerializeField] private Text[] gachaCommentList;
        [SerializeField] private GameObject characterContainer;
        [SerializeField] private GachaCharacter gachaCharacter;
        [SerializeField] private GameObject remainVipGachaNumWrapper;
        /// <summary>
        /// Slot 0 is shown when the player's VIP level is below the requirement. Slots 1 to 4 are
        /// shown by VIP level band in SetVIPGachaState, so the array needs at least five entries.
        /// </summary>
        [SerializeField] private GameObject[] vipGachaAlertList;
        [SerializeField] private Text txtRemainVipGachaDay;
        [SerializeField] private Text txtLuckyBagCloseTime;

        [SerializeField] private GachaBannerUnit normalGachaBannerUnit;
        [SerializeField] private GachaBannerUnit heroGachaBannerUnit;
        [SerializeField] private GachaBannerUnit guildGachaBannerUnit;
        [SerializeField] private GachaBannerUnit vipGachaBannerUnit;
        [SerializeField] private GachaBannerUnit beginnerGachaBannerUnit;
        [SerializeField] private GachaBannerUnit eventGachaBannerUnit;
        [SerializeField] private GachaBannerUnit luckyBagGachaBannerUnit;
        [SerializeField] private GachaBannerUnit tutorialGachaBannerUnit;
        [SerializeField] private AlertModal notEnoughGoldAlert;
        [SerializeField] private AlertModal notEnoughMedalAlert;
        [SerializeField] private AlertModal notEnoughCoinAlert;
        [SerializeField] private SimpleModal notEnoughTicketModal;
        [SerializeField] private GameObject notOpenModal;
        [SerializeField] private BtnCommon btnDecideBuyTicket;
        /// <summary>
        /// Overlay shown from the start of each draw request until its response is handled or
        /// fails.
        /// </summary>
        [SerializeField] private GameObject processing;

        /// <summary>
        /// SetFirstHeroMultiGacha compares this with the entry's GachaID. A match shows the banner
        /// with no close time; any other ID passes ClosedAt.
        /// </summary>
        private uint beginnerGachaID = 201000201;
        /// <summary>
        /// Filled by the entry point request in Start and read once by SetGacha.
        /// </summary>
        private GachaEntryPoint[] entryPointList;
        /// <summary>
        /// Set when the entry point list arrives. OnLoading and the gem handler do nothing until it
        /// is true.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// True only after SetFirstHeroMultiGacha accepts an entry. OnLoading reads it to hide or
        /// select tab 4, and a successful first hero multi draw sets it back to false.
        /// </summary>
        private bool isOpenMujijiGacha;
        /// <summary>
        /// Set by either event Set method. It lets query value 3 open the event tab.
        /// </summary>
        private bool isOpenEventGacha;
        /// <summary>
        /// Set just before a first hero multi request. The end handler in Start reads it to ask for
        /// suggestions once, then clears it.
        /// </summary>
        private bool isDrawFirstHeroMulti = false;
        /// <summary>
        /// Costs cached from the entry points. Each stays 0 until its entry is set. Draw methods
        /// and the gem handler compare balances with these to switch sibling draws off or on, and a
        /// cost still at 0 never blocks, since an unsigned balance is never below 0.
        /// </summary>
        private uint needGoldToNormal = 0;
        private uint needGoldToNormalMulti = 0;
        private uint needGemToHero = 0;
        private uint needGemToHeroMulti = 0;
        private uint needGemToFirstHeroMulti = 0;
        private uint needGemToVIP = 0;
        private uint needMedalToEvent = 0;
        private uint needMedalToEventMulti = 0;
        private uint needTicketToLuckyBag1 = 0;
        private uint needTicketToLuckyBag2 = 0;
        private uint needTicketToLuckyBag3 = 0;
        /// <summary>
        /// Entry point IDs cached so the draw-again event can repeat a draw without the entry
        /// object.
        /// </summary>
        private uint normalEntryPointID;
        private uint normalMultiEntryPointID;
        private uint heroEntryPointID;
        private uint heroMultiEntryPointID;
        private uint guildEntryPointID;
        private uint eventEntryPointID;
        private uint eventMultiEntryPointID;
        private uint vipEntryPointID;
        private uint luckyBag1EntryPointID;
        private uint luckyBag2EntryPointID;
        /// <summary>
        /// Whether the next single normal or hero draw is free. Each flag is sent as the second
        /// argument of Lot and skips the gold or gem check on the single draw after a multi draw.
        /// </summary>
        private bool isFreeNormal = false;
        private bool isFreeHero = false;
        /// <summary>
        /// Free normal draws left today. The cool-down timer makes the draw free again only while
        /// this is above zero.
        /// </summary>
        private int remainNormalFreeNum = 0;
        private int remainVipGachaNum = 0;
        private int remainLuckyBag3Num = 0;
        /// <summary>
        /// Unix time in seconds when the next free normal draw opens. StartNormalCoolDownTimer
        /// reads it on every tick.
        /// </summary>
        private int normalReopenedAt = 0;
        /// <summary>
        /// The running cool-down subscription. The timer disposes it itself once the reopen time
        /// has passed.
        /// </summary>
        private IDisposable normalTimer;
        /// <summary>
        /// Slot of the confirm panel opened last, so the back-button modal close knows which panel
        /// to close.
        /// </summary>
        private int openIndex;
        /// <summary>
        /// Entry shown by each detail button, same length and order as btnDetailList. A slot stays
        /// null until its Set method fills it.
        /// </summary>
        private GachaEntryPoint[] detailDataList;
        /// <summary>
        /// Per-slot flag deciding whether a tap opens the confirm panel; false shows a shortage
        /// alert instead. It is written from the server's CanLot and by local balance checks after
        /// draws and gem changes.
        /// </summary>
        private bool[] canLotList;
        /// <summary>
        /// Per-slot flag so the first matching entry point wins in SetGacha. Later entries of the
        /// same kind are skipped.
        /// </summary>
        private bool[] isSetList;
        /// <summary>
        /// True while a confirm panel is up. It is cleared at the start of each draw and at the end
        /// of the close fade, and the back-button modal handler checks it.
        /// </summary>
        private bool isOpenConfirm;
        /// <summary>
        /// Public stream that emits true each time GachaResult reports that a result display has
        /// ended.
        /// </summary>
        public Subject<bool> OnEndGacha = new Subject<bool>();

        void Start() {
            // The arrays are sized from the inspector arrays here, before OnLoading can call
            // SetGacha, which writes into them.
            detailDataList = new GachaEntryPoint[btnDetailList.Length];
            canLotList = new bool[btnGachaList.Length];
            isSetList = new bool[btnGachaList.Length];
            // Shows tab 0 at once while data loads. OnLoading picks the real tab later.
            SwitchTab(0);

            // The response is handled inside Do and the Subscribe body is empty. entryPointList
            // and isLoad are what OnLoading waits on.
            Elsavio.Gacha.WebApiRequester.EntryPointList().Do((EntryPointListResponse data) => {
                entryPointList = data.GachaEntryPoints;
                isLoad = true;
            }).Subscribe((EntryPointListResponse _) => {

            });

            foreach (var t in tabList) {
                // Each tab sends its own index, which SwitchTab uses for the tab, its panel and
                // its comment alike.
                t.OnEnableClick.Subscribe((int index) => {
                    SwitchTab(index);
                });
                t.OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap3);
                });
            }
            foreach (var b in btnDetailList) {
                // The Set methods enable each detail button when they fill its slot in
                // detailDataList.
                b.OnEnableClick.Subscribe((int index) => {
                    detailPanel.OpenDetailPanel(detailDataList[index]);
                });
                b.OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap3);
                });
            }

            int btnGachaCount = btnGachaList.Length;
            // j only picks the button. The handlers use the index each button emits, so
            // btnCloseConfirmList must be at least as long as btnGachaList.
            for (int j = 0; j < btnGachaCount; j++) {
                btnGachaList[j].OnEnableClick.Subscribe((int index) => {
                    openIndex = index;
                    // When the slot can be drawn, the confirm animation plays and the confirm
                    // panel fades in from 0 over 0.1 s. The back button is told a modal is open,
                    // and the selection list fades out and is deactivated when the fade ends.
                    if (canLotList[index]) {
                        isOpenConfirm = true;
                        gachaCharacter.PlayConfirmAnimation();
                        confirmPanelList[index].SetActive(true);
                        TweenA.Add(confirmPanelList[index], 0.1f, 1f).From(0f);
                        BackButtonController.Instance.IsModalOpen(true);
                        TweenA.Add(gachaSelectContainer, 0.1f, 0f).Then(() => {
                            gachaSelectContainer.SetActive(false);
                        });
                    }
                    else {
                        // The shortage alert depends on the slot. Slots 0 and 1 are the normal
                        // draws (gold alert), 4 is guild (medal alert), 8 and 9 are event (coin
                        // alert), and 10 to 12 are lucky bags (ticket modal). Every other slot
                        // opens the gem modal: Hero, HeroMulti, Tutorial, FirstHeroMulti and VIP.
                        if (index == 0 || index == 1) {
                            notEnoughGoldAlert.OnOpen();
                        }
                        else if (index == 4) {
                            notEnoughMedalAlert.OnOpen();
                        }
                        else if (index == 8 || index == 9) {
                            notEnoughCoinAlert.OnOpen();
                        }
                        else if (index == 10 || index == 11 || index == 12) {
                            notEnoughTicketModal.Open();
                        }
                        else {
                            PlayerInfo.Instance.OpenNotEnoughGemModal();
                        }
                        // The close sound plays for every shortage case, after whichever alert was
                        // opened.
                        SoundController.Instance.PlaySE((uint)SoundController.SECode.SeClose4);
                    }
                });
                btnGachaList[j].OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap3);
                });

                // Cancel closes the panel of the emitted slot and plays the cancel animation.
                btnCloseConfirmList[j].OnEnableClick.Subscribe((int index) => {
                    CloseConfirm(index);
                    gachaCharacter.PlayCancelAnimation();
                });
                btnCloseConfirmList[j].OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeClose);
                });
            }

            // Repeats a draw with the cached entry point ID instead of the original entry. Types
            // not listed here, such as Tutorial, FirstHeroMulti and LuckyBag3, do nothing.
            gachaResult.OnGachaAgain.Subscribe((int gachaType) => {
                switch ((GachaType)gachaType) {
                    case GachaType.Normal:
                        DrawNormalGacha(normalEntryPointID);
                        break;

                    case GachaType.NormalMulti:
                        DrawNormalMultiGacha(normalMultiEntryPointID);
                        break;

                    case GachaType.Hero:
                        DrawHeroGacha(heroEntryPointID);
                        break;

                    case GachaType.HeroMulti:
                        DrawHeroMultiGacha(heroMultiEntryPointID);
                        break;

                    case GachaType.Guild:
                        DrawGuildGacha(guildEntryPointID);
                        break;

                    case GachaType.VIP:
                        DrawVIPGacha(vipEntryPointID);
                        break;

                    case GachaType.Event:
                        DrawEventGacha(eventEntryPointID);
                        break;

                    case GachaType.EventMulti:
                        DrawEventMultiGacha(eventMultiEntryPointID);
                        break;

                    case GachaType.LuckyBag1:
                        DrawLuckyBagGacha1(luckyBag1EntryPointID);
                        break;

                    case GachaType.LuckyBag2:
                        DrawLuckyBagGacha2(luckyBag2EntryPointID);
                        break;
                }
            });

            // Relays the end event first. Then, only after a first hero multi draw, it clears the
            // flag and requests suggestions for that trigger.
            gachaResult.OnEndGacha.Subscribe((_) => {
                OnEndGacha.OnNext(true);
                if (isDrawFirstHeroMulti) {
                    isDrawFirstHeroMulti = false;
                    GetSuggestionsResponse res = null;
                    Elsavio.Suggestion.WebApiRequester.GetSuggestions(SuggestionTrigger.GachaInitialEvolutionLevel4Character).Do((GetSuggestionsResponse _res) => {
                        res = _res;

                        // With at least one unconfirmed suggestion, a ReviewModal prefab is loaded
                        // from Resources and opened with the first one. An empty array shows
                        // nothing.
                        if (res.UnconfirmedSuggestions.Length > 0) {
                            var reviewModal = Instantiate(Resources.Load<ReviewModal>("UI/ReviewModal"));
                            reviewModal.OpenModal(res.UnconfirmedSuggestions[0], SuggestionTrigger.GachaInitialEvolutionLevel4Character);
                        }

                    }).Subscribe((__) => { /* do nothing */ });
                }
            });

            // Balance changes can only turn draws on here, never off: each check runs only while
            // the slot is still false and the balance meets the cached cost. Example:
            // needGemToHero is 300 and the balance rises from 250 to 320, so slot 2 becomes true
            // and its price turns white.
            PlayerInfo.Instance.OnChangedGem.Subscribe((_) => {
                if (!isLoad) {
                    return;
                }

                // LuckyBagPoint from the player status is the ticket balance for all three lucky
                // bags.
                uint luckyBagNum = PlayerInfo.Instance.GetPlayerStatus().LuckyBagPoint;

                if (!canLotList[2] && PlayerInfo.Instance.HaveGem >= needGemToHero) {
                    canLotList[2] = true;
                    txtNeedGemToHero.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
                if (!canLotList[3] && PlayerInfo.Instance.HaveGem >= needGemToHeroMulti) {
                    canLotList[3] = true;
                    txtNeedGemToHeroMulti.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
                // The ticket count text refreshes on every gem change, before any of the checks
                // below.
                txtHaveTicket.text = luckyBagNum.ToString();
                if (!canLotList[10] && luckyBagNum >= needTicketToLuckyBag1) {
                    canLotList[10] = true;
                    txtNeedTicketToLuckyBag1.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
                if (!canLotList[11] && luckyBagNum >= needTicketToLuckyBag2) {
                    canLotList[11] = true;
                    txtNeedTicketToLuckyBag2.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
                // Lucky bag 3 also needs purchases left. SetLuckyBagGachaState keeps
                // remainLuckyBag3Num up to date.
                if (remainLuckyBag3Num > 0 && !canLotList[12] && luckyBagNum >= needTicketToLuckyBag3) {
                    canLotList[12] = true;
                    txtNeedTicketToLuckyBag3.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }

                // Below player level 5 only the VIP check is skipped; the hero and lucky bag
                // checks above have already run.
                if (PlayerInfo.Instance.PlayerLevel < 5) {
                    return;
                }
                // VIP also needs draws left. remainVipGachaNum is 0 when the server sent no count.
                if (remainVipGachaNum > 0 && !canLotList[7] && PlayerInfo.Instance.HaveGem >= needGemToVIP) {
                    canLotList[7] = true;
                    txtNeedGemToVIP.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
            }).AddTo(this);

            // Back outside a modal leaves the screen by loading the Main scene.
            BackButtonController.Instance.OnBack.Subscribe((_) => {
                UILoading.Instance.LoadScene("Main");
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeClose);
            }).AddTo(this);

            // Closes the open confirm panel only. Without one, the event is ignored.
            BackButtonController.Instance.OnCloseModal.Subscribe((_) => {
                if (!isOpenConfirm) {
                    return;
                }
                CloseConfirm(openIndex);
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeClose);
            }).AddTo(this);

            // Started last, so every handler above is subscribed before SetGacha wires the rest.
            StartCoroutine(OnLoading());
        }

        private IEnumerator OnLoading() {
            // Checks once per frame until both the entry list and PlayerInfo are loaded.
            while (!isLoad || !PlayerInfo.Instance.isLoad) {
                yield return new WaitForEndOfFrame();
            }

            SetGacha();

            // SetGacha sets isOpenMujijiGacha, so this check must follow it. Tab 4 is hidden when
            // no first hero multi draw was set up.
            if (!isOpenMujijiGacha) {
                tabList[4].gameObject.SetActive(false);
            }
            // The tab comes from the GachaType query. Value 3 opens tab 5 only if an event draw
            // was set, and 2 and 1 open tabs 2 and 1. Otherwise it is tab 4 if the Mujiji draw is
            // open, else tab 0. Example: query 3 with no event entry falls to the later checks and
            // ends on tab 4 or 0.
            if (isOpenEventGacha && UILoading.Instance.GetQuery("GachaType") == 3) {
                SwitchTab(5);
            }
            else if (UILoading.Instance.GetQuery("GachaType") == 2) {
                SwitchTab(2);
            }
            else if (UILoading.Instance.GetQuery("GachaType") == 1) {
                SwitchTab(1);
            }
            else if (isOpenMujijiGacha) {
                SwitchTab(4);
            }
            else {
                SwitchTab(0);
            }

            // The sidebar is hidden first. After 0.3 s the top animation plays and the sidebar
            // reappears scrolled to the top, since 1 is the top in ScrollRect's normalized
            // position.
            gachaSideBar.gameObject.SetActive(false);
            characterContainer.SetActive(true);
            UILoading.Instance.HideLoading();
            SoundController.Instance.PlayBGM((uint)SoundController.BGMCode.BgmGacha);

            TweenNull.Add(gachaCharacter.gameObject, 0.3f).Then(() => {
                gachaCharacter.PlayTopAnimation();
                gachaSideBar.gameObject.SetActive(true);
                gachaSideBar.verticalNormalizedPosition = 1f;
            });
        }

        /// <summary>
        /// Sends each entry point to one Set method by category and lot count. List order matters,
        /// because the first entry of each kind claims its slot through isSetList.
        /// </summary>
        private void SetGacha() {
            for (int i = 0, MAX = entryPointList.Length; i < MAX; i++) {
                // Logs GachaID, entry point ID and category of every entry.
                Debug.Log("ID: " + entryPointList[i].GachaID + ", entry point: " + entryPointList[i].ID + ", category: " + entryPointList[i].Category);

                // ムジジ
                if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.Mujiji) {
                    // チュートリアル
                    if (entryPointList[i].Payment.Num == 0) {
                        // A Mujiji entry with zero cost is treated as the tutorial draw. It is
                        // never marked in isSetList, so each such entry runs SetTutorialGacha.
                        SetTutorialGacha(entryPointList[i]);
                    }
                    // 新規ガチャ
                    else if (entryPointList[i].LotNum > 1 && !isSetList[(int)GachaController.GachaType.FirstHeroMulti - 1]) {
                        // A Mujiji entry with more than one lot becomes the first hero multi draw,
                        // only while that slot is empty.
                        SetFirstHeroMultiGacha(entryPointList[i]);
                    }
                }
                // ギルドガチャ
                else if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.Guild) {
                    // Only the first guild entry is used.
                    if (!isSetList[(int)GachaController.GachaType.Guild - 1]) {
                        SetGuildGacha(entryPointList[i]);
                    }
                }
                // 召喚
                else if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.Normal) {
                    // 10連
                    if (entryPointList[i].LotNum > 1 && !isSetList[(int)GachaController.GachaType.NormalMulti - 1]) {
                        // The first Normal entry with LotNum above 1 fills the multi slot. Any
                        // later Normal entry, whatever its LotNum, fills the single slot if that
                        // slot is still empty.
                        SetNormalMultiGacha(entryPointList[i]);
                    }
                    else if (!isSetList[(int)GachaController.GachaType.Normal - 1]) {
                        SetNormalGacha(entryPointList[i]);
                    }
                }
                // ルビー召喚
                else if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.Hero) {
                    // 10連
                    if (entryPointList[i].LotNum > 1 && !isSetList[(int)GachaController.GachaType.HeroMulti - 1]) {
                        // Same rule as the normal draws, applied to the Hero multi and single
                        // slots.
                        SetHeroMultiGacha(entryPointList[i]);
                    }
                    else if (!isSetList[(int)GachaController.GachaType.Hero - 1]) {
                        SetHeroGacha(entryPointList[i]);
                    }
                }
                // VIPルビー召喚
                else if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.Vip) {
                    // Only the first VIP entry is used.
                    if (!isSetList[(int)GachaController.GachaType.VIP - 1]) {
                        SetVIPGacha(entryPointList[i]);
                    }
                }
                // イベントガチャ
                else if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.Event) {
                    // Same multi-then-single rule for event entries. The event tab is made visible
                    // as soon as either event draw is set.
                    if (entryPointList[i].LotNum > 1 && !isSetList[(int)GachaController.GachaType.EventMulti - 1]) {
                        tabList[5].gameObject.SetActive(true);
                        SetEventMultiGacha(entryPointList[i]);
                    }
                    else if (!isSetList[(int)GachaController.GachaType.Event - 1]) {
                        tabList[5].gameObject.SetActive(true);
                        SetEventGacha(entryPointList[i]);
                    }
                }
                // ラッキーバッグ
                else if (entryPointList[i].Category == Elsavio.Core.Game.Gacha.Category.LuckyBag) {
                    // Every LuckyBag entry is passed on with no isSetList check. SetLuckyBagGacha
                    // picks bag 1, 2 or 3 by LotNum.
                    tabList[6].gameObject.SetActive(true);
                    SetLuckyBagGacha(entryPointList[i]);
                }
            }
            // After 2.5 s the start comment gives way to the wrapper holding the per-tab comments.
            TweenNull.Add(startComment, 2.5f).Then(() => {
                startComment.SetActive(false);
                gachaCommentWrappr.SetActive(true);
            });
        }

        /// <summary>
        /// Selects the tab at index and shows only its panel and comment. gachaPanelList and
        /// gachaCommentList must be at least as long as tabList. An index outside the range
        /// deselects and hides all of them.
        /// </summary>
        private void SwitchTab(int index) {
            int tabCount = tabList.Length;
            for (int i = 0; i < tabCount; i++) {
                tabList[i].SetSelect(i == index ? true : false);
                gachaPanelList[i].SetActive(i == index ? true : false);
                gachaCommentList[i].gameObject.SetActive(i == index ? true : false);
            }
        }

        private void CloseConfirm(int index) {
            // The panel fades out over 0.1 s. isOpenConfirm is cleared only when the fade
            // finishes, so a back press during the fade still finds a modal open.
            TweenA.Add(confirmPanelList[index], 0.1f, 0f).Then(() => {
                isOpenConfirm = false;
                confirmPanelList[index].SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
            // The selection list is reactivated at once and fades in from 0 over 0.2 s after a 0.2
            // s delay, so it appears once the panel is gone.
            gachaSelectContainer.SetActive(true);
            TweenA.Add(gachaSelectContainer, 0.2f, 1f).Delay(0.2f).From(0f);
        }

        /// <summary>
        /// Every Draw method calls this before its request, so the draw animation starts while the
        /// response is still pending.
        /// </summary>
        private void ChangeStateToDrawGacha() {
            gachaCharacter.PlayDrawAnimation();
        }

        private void StartNormalCoolDownTimer() {
            // Ticks every second and shows mm:ss until normalReopenedAt. The subscription is tied
            // to this component through AddTo.
            normalTimer = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe((l) => {
                uint unixTime = GlobalContainer.TimeHandler.UnixTime;

                // Integer division and remainder on the seconds left. Example: reopening at 1000
                // with the time now 875 leaves 125 s, so min is 2 and sec is 5.
                int min = (int)((normalReopenedAt - (int)unixTime)/60);
                int sec = (int)((normalReopenedAt - (int)unixTime)%60);

                // Each part is padded to two digits below 10, so the example above shows 02:05.
                string minText = ( min >= 10 ) ? min.ToString() : "0" + min;
                string secText = ( sec >= 10 ) ? sec.ToString() : "0" + sec;

                txtNormalTimeToFree.text = minText + ":" + secText;

                // Once the reopen time has passed, the timer is disposed and the countdown is
                // hidden. The draw turns free only if free draws remain today.
                if (normalReopenedAt - (int)unixTime < 0) {
                    normalTimer.Dispose();
                    untilNormalFreeWrapper.SetActive(false);

                    if (remainNormalFreeNum > 0) {
                        isFreeNormal = true;
                        // Same free display as in SetNormalGachaState, but canLotList is not
                        // written here. The button is enabled so the tap reaches the confirm
                        // check.
                        txtNeedGoldToNormal.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.Free");
                        txtNeedGoldToNormalConfirm.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.Free");
                        labelNormalFree.SetActive(true);
                        labelTabNormalFree.SetActive(true);
                        btnGachaList[(int)GachaType.Normal - 1].SetEnable(true);
                    }
                }
            }).AddTo(this);
        }

        /// <summary>
        /// Caches the cost and ID, fills the display through SetNormalGachaState, then wires the
        /// confirm button and banner. The confirm handler captures gachaData.ID, while draw again
        /// uses normalEntryPointID; both come from this same entry.
        /// </summary>
        private void SetNormalGacha(GachaEntryPoint gachaData) {
            needGoldToNormal = gachaData.Payment.Num;
            normalEntryPointID = gachaData.ID;

            // 画面用
            SetNormalGachaState(gachaData);

            btnDecideNormalGacha.OnEnableClick.Subscribe((_) => {
                DrawNormalGacha(gachaData.ID);
            });
            btnDecideNormalGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            // Banner images are built asynchronously and handed over with the entry's close time.
            GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                normalGachaBannerUnit.SetBanner(imgList, gachaData.ClosedAt);
            });

            isSetList[(int)GachaController.GachaType.Normal - 1] = true;
        }

        /// <summary>
        /// Also called with each normal draw response, so it rewrites every field it touches: price
        /// texts, free labels, the countdown and slot 0 of canLotList.
        /// </summary>
        private void SetNormalGachaState(GachaEntryPoint gachaData) {
            int min, sec;
            string minText, secText;
            // 無料
            if (gachaData.CanFreeLot) {
                // Free draw: the price text becomes the localized free word, the free labels show,
                // the countdown hides, and the slot is drawable whatever the gold balance.
                txtNeedGoldToNormal.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.Free");
                txtNeedGoldToNormalConfirm.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.Free");
                labelNormalFree.SetActive(true);
                labelTabNormalFree.SetActive(true);
                untilNormalFreeWrapper.SetActive(false);

                canLotList[(int)GachaController.GachaType.Normal - 1] = true;
                txtNeedGoldToNormal.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            // 無料回数を消化した場合
            else {
                // {0:#,0} formats with group separators, so 12000 gives 12,000 in a culture that
                // uses commas, followed by a carriage return.
                txtNeedGoldToNormal.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                txtNeedGoldToNormalConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                labelNormalFree.SetActive(false);
                labelTabNormalFree.SetActive(false);
                // A countdown starts only when both counts are known and free draws remain today;
                // with none left, no countdown shows. Example: max 3 and today 1 leaves 2, so the
                // timer runs toward FreeReopenedAt.
                if (gachaData.MaxDailyFreeLotNum != null && gachaData.TodayFreeLotNum != null && gachaData.MaxDailyFreeLotNum - gachaData.TodayFreeLotNum > 0) {
                    // Minutes and seconds until FreeReopenedAt, padded the same way as in the
                    // timer, so the text is right before the first tick.
                    min = (int)((gachaData.FreeReopenedAt - GlobalContainer.TimeHandler.UnixTime) / 60);
                    sec = (int)((gachaData.FreeReopenedAt - GlobalContainer.TimeHandler.UnixTime) % 60);
                    minText = (min >= 10) ? min.ToString() : "0" + min;
                    secText = (sec >= 10) ? sec.ToString() : "0" + sec;

                    txtNormalTimeToFree.text = minText + ":" + secText;
                    normalReopenedAt = (int)gachaData.FreeReopenedAt;
                    untilNormalFreeWrapper.SetActive(true);
                    StartNormalCoolDownTimer();
                }
                else {
                    untilNormalFreeWrapper.SetActive(false);
                }

                // When not free, whether the draw is possible follows the server's CanLot. The
                // price colour below mirrors it.
                canLotList[(int)GachaController.GachaType.Normal - 1] = gachaData.CanLot;

                if (gachaData.CanLot) {
                    txtNeedGoldToNormal.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
                else {
                    txtNeedGoldToNormal.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
            }
            // The button is enabled in every case. A tap while canLotList is false shows the gold
            // alert instead of the confirm panel.
            btnGachaList[(int)GachaController.GachaType.Normal - 1].SetEnable(true);
            isFreeNormal = gachaData.CanFreeLot;
            // Nullable subtraction gives null if either count is missing. GetValueOrDefault turns
            // that into 0, and the text below then shows an empty string.
            remainNormalFreeNum = (gachaData.MaxDailyFreeLotNum - gachaData.TodayFreeLotNum).GetValueOrDefault();
            txtRemainNormalFreeNum.text = (gachaData.MaxDailyFreeLotNum - gachaData.TodayFreeLotNum).ToString();
            txtMaxNormalFreeNum.text = gachaData.MaxDailyFreeLotNum.ToString();
        }
        /// <summary>
        /// Besides cost and ID, fills detail slot 0 and the tab 0 comment from the entry's TextKey
        /// plus .Description.
        /// </summary>
        private void SetNormalMultiGacha(GachaEntryPoint gachaData) {
            needGoldToNormalMulti = gachaData.Payment.Num;
            normalMultiEntryPointID = gachaData.ID;

            btnDetailList[0].SetEnable(true);
            detailDataList[0] = gachaData;
            gachaCommentList[0].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");

            // Display state comes from the entry. DrawNormalMultiGacha calls the same method with
            // each response.
            SetNomalMultiGachaState(gachaData);

            btnDecideNormalMultiGacha.OnEnableClick.Subscribe((_) => {
                DrawNormalMultiGacha(gachaData.ID);
            });
            btnDecideNormalMultiGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            isSetList[(int)GachaController.GachaType.NormalMulti - 1] = true;
        }

        /// <summary>
        /// Shows lot count and price, enables the button and copies CanLot into slot 1.
        /// </summary>
        private void SetNomalMultiGachaState(GachaEntryPoint gachaData) {
            txtNormalMultiLotNum.text = gachaData.LotNum.ToString();
            txtNeedGoldToNormalMulti.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedGoldToNormalMultiConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);

            btnGachaList[(int)GachaController.GachaType.NormalMulti - 1].SetEnable(true);
            canLotList[(int)GachaController.GachaType.NormalMulti - 1] = gachaData.CanLot;

            if (gachaData.CanLot) {
                txtNeedGoldToNormalMulti.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedGoldToNormalMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
        }

        /// <summary>
        /// Same shape as SetNormalGacha, with gems and the hero slots.
        /// </summary>
        private void SetHeroGacha(GachaEntryPoint gachaData) {
            needGemToHero = gachaData.Payment.Num;
            heroEntryPointID = gachaData.ID;

            // 画面用
            SetHeroGachaState(gachaData);

            btnDecideHeroGacha.OnEnableClick.Subscribe((_) => {
                DrawHeroGacha(gachaData.ID);
            });
            btnDecideHeroGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                heroGachaBannerUnit.SetBanner(imgList, gachaData.ClosedAt);
            });

            isSetList[(int)GachaController.GachaType.Hero - 1] = true;
        }
        /// <summary>
        /// Same free and paid split as the normal draw, but with no countdown. isFreeHero is later
        /// sent as the second argument of Lot in DrawHeroGacha.
        /// </summary>
        private void SetHeroGachaState(GachaEntryPoint gachaData) {
            if (gachaData.CanFreeLot) {
                txtNeedGemToHero.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.Free");
                txtNeedGemToHeroConfirm.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.Free");
                labelTabHeroFree.SetActive(true);
                canLotList[(int)GachaController.GachaType.Hero - 1] = true;
                txtNeedGemToHero.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedGemToHero.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                txtNeedGemToHeroConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                labelTabHeroFree.SetActive(false);
                canLotList[(int)GachaController.GachaType.Hero - 1] = gachaData.CanLot;
                if (gachaData.CanLot) {
                    txtNeedGemToHero.color = Constant.TEXT_COLOR_NORMAL_WHITE;
                }
                else {
                    txtNeedGemToHero.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
            }
            btnGachaList[(int)GachaController.GachaType.Hero - 1].SetEnable(true);
            isFreeHero = gachaData.CanFreeLot;
            // Shows today's free hero draws left. If either count is null, the text is empty.
            txtRemainHeroFreeNum.text = (gachaData.MaxDailyFreeLotNum - gachaData.TodayFreeLotNum).ToString();
            txtMaxHeroFreeNum.text = gachaData.MaxDailyFreeLotNum.ToString();
        }

        /// <summary>
        /// Fills detail slot 1 and the tab 1 comment, then sets the display and confirm button.
        /// </summary>
        private void SetHeroMultiGacha(GachaEntryPoint gachaData) {
            needGemToHeroMulti = gachaData.Payment.Num;
            heroMultiEntryPointID = gachaData.ID;

            btnDetailList[1].SetEnable(true);
            detailDataList[1] = gachaData;
            gachaCommentList[1].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");

            // 画面用
            SetHeroMultiGachaState(gachaData);

            btnDecideHeroMultiGacha.OnEnableClick.Subscribe((_) => {
                DrawHeroMultiGacha(gachaData.ID);
            });
            btnDecideHeroMultiGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            isSetList[(int)GachaController.GachaType.HeroMulti - 1] = true;
        }

        private void SetHeroMultiGachaState(GachaEntryPoint gachaData) {
            txtHeroMultiLotNum.text = gachaData.LotNum.ToString();
            txtNeedGemToHeroMulti.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedGemToHeroMultiConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            btnGachaList[(int)GachaController.GachaType.HeroMulti - 1].SetEnable(true);
            canLotList[(int)GachaController.GachaType.HeroMulti - 1] = gachaData.CanLot;
            if (gachaData.CanLot) {
                txtNeedGemToHeroMulti.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedGemToHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
        }

        /// <summary>
        /// No guild cost is cached. The medal count and cost are read fresh from each entry in
        /// SetGuildGachaState, and the banner gets no close time.
        /// </summary>
        private void SetGuildGacha(GachaEntryPoint gachaData) {
            guildEntryPointID = gachaData.ID;

            btnDetailList[2].SetEnable(true);
            detailDataList[2] = gachaData;
            gachaCommentList[2].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");

            // 画面用
            SetGuildGachaState(gachaData);

            btnDecideGuildGacha.OnEnableClick.Subscribe((_) => {
                DrawGuildGacha(gachaData.ID);
            });
            btnDecideGuildGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });
            GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                guildGachaBannerUnit.SetBanner(imgList, null);
            });

            isSetList[(int)GachaController.GachaType.Guild - 1] = true;
        }

        private void SetGuildGachaState(GachaEntryPoint gachaData) {
            txtGuildLotNum.text = gachaData.LotNum.ToString();
            // Payment.PossessingNum is the medal balance reported with this entry.
            txtHaveGuildMedal.text = gachaData.Payment.PossessingNum.ToString();
            txtNeedMedalToGuild.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedMedalToGuildConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            btnGachaList[(int)GachaController.GachaType.Guild - 1].SetEnable(true);
            canLotList[(int)GachaController.GachaType.Guild - 1] = gachaData.CanLot;
            if (gachaData.CanLot) {
                txtNeedMedalToGuild.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedMedalToGuild.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
        }

        /// <summary>
        /// Caches the gem cost used by the gem handler and other gem draws, then fills detail slot
        /// 3 and the tab 3 comment.
        /// </summary>
        private void SetVIPGacha(GachaEntryPoint gachaData) {
            needGemToVIP = gachaData.Payment.Num;
            vipEntryPointID = gachaData.ID;

            btnDetailList[3].SetEnable(true);
            detailDataList[3] = gachaData;
            gachaCommentList[3].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");

            // 画面用
            SetVIPGachaState(gachaData);

            btnDecideVIPGacha.OnEnableClick.Subscribe((_) => {
                DrawVIPGacha(gachaData.ID);
            });
            btnDecideVIPGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });
            GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                vipGachaBannerUnit.SetBanner(imgList, gachaData.ClosedAt);
            });

            isSetList[(int)GachaController.GachaType.VIP - 1] = true;
        }

        /// <summary>
        /// Rebuilds the VIP display from the entry and player status. It also runs after each VIP
        /// draw with the response's entry.
        /// </summary>
        private void SetVIPGachaState(GachaEntryPoint gachaData) {
            // A null remaining count becomes 0, which also keeps the gem handler from enabling
            // VIP.
            remainVipGachaNum = (int)gachaData.RemainingVipGachaNum.GetValueOrDefault();
            txtNeedGemToVIP.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedGemToVIPConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            // All alerts are hidden first, so only the one chosen below is shown.
            int MAX = vipGachaAlertList.Length;
            for (int i = 0; i < MAX; i++) {
                vipGachaAlertList[i].SetActive(false);
            }

            if (gachaData.ClosedAt == null) {
                txtRemainVipGachaDay.text = "-";
            }
            else {
                // Days left by integer division of seconds. Example: 200000 s left gives 2 days.
                txtRemainVipGachaDay.text = ((gachaData.ClosedAt - GlobalContainer.TimeHandler.UnixTime) / 60 / 60 / 24).ToString();
            }

            // When the player's VIP level meets the requirement, the max and remaining counts are
            // shown and an alert band is picked. CanLot is copied into the VIP slot.
            if ((gachaData.NecessaryVipLevel <= PlayerInfo.Instance.GetPlayerStatus().VipLevel)) {
                txtMaxVipNum.text = gachaData.MaxTotalLotNum.ToString();
                // The remaining count shows only when it is known and not above the max; otherwise
                // the text reads 0.
                if (gachaData.RemainingVipGachaNum != null && gachaData.RemainingVipGachaNum <= gachaData.MaxTotalLotNum) {
                    txtRemainVipNum.text = gachaData.RemainingVipGachaNum.ToString();
                }
                else {
                    txtRemainVipNum.text = "0";
                }
                remainVipGachaNumWrapper.SetActive(true);

                // The button is enabled only when the remaining count is known, non-zero and not
                // above the max.
                if (gachaData.RemainingVipGachaNum != null && gachaData.RemainingVipGachaNum != 0 && gachaData.RemainingVipGachaNum <= gachaData.MaxTotalLotNum) {
                    btnGachaList[(int)GachaController.GachaType.VIP - 1].SetEnable(true);
                }
                else {
                    btnGachaList[(int)GachaController.GachaType.VIP - 1].SetEnable(false);
                }

                // Bands: VIP levels below 7, 7 to 9, 10 to 14, and 15 and above map to alerts 1 to
                // 4.
                if (PlayerInfo.Instance.GetPlayerStatus().VipLevel < 7) {
                    vipGachaAlertList[1].SetActive(true);
                }
                else if (PlayerInfo.Instance.GetPlayerStatus().VipLevel < 10) {
                    vipGachaAlertList[2].SetActive(true);
                }
                else if (PlayerInfo.Instance.GetPlayerStatus().VipLevel < 15) {
                    vipGachaAlertList[3].SetActive(true);
                }
                else {
                    vipGachaAlertList[4].SetActive(true);
                }

                canLotList[(int)GachaController.GachaType.VIP - 1] = gachaData.CanLot;
            }
            else {
                // Below the required level, the counts are hidden, alert 0 shows, and canLotList
                // is left as it was.
                remainVipGachaNumWrapper.SetActive(false);
                vipGachaAlertList[0].SetActive(true);
            }

            // The price colour uses CanLot or the local gem balance, so it can be white while the
            // slot is still false.
            if (gachaData.CanLot || PlayerInfo.Instance.HaveGem >= gachaData.Payment.Num) {
                txtNeedGemToVIP.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedGemToVIP.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
        }

        /// <summary>
        /// isOpenEventGacha lets OnLoading open tab 5 for query value 3.
        /// </summary>
        private void SetEventGacha(GachaEntryPoint gachaData) {
            isOpenEventGacha = true;
            needMedalToEvent = gachaData.Payment.Num;
            eventEntryPointID = gachaData.ID;

            SetEventGachaState(gachaData);

            btnDecideEventGacha.OnEnableClick.Subscribe((_) => {
                DrawEventGacha(gachaData.ID);
            });
            btnDecideEventGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            isSetList[(int)GachaController.GachaType.Event - 1] = true;
        }

        /// <summary>
        /// Shows lot count, medal balance and price, enables the button and copies CanLot into slot
        /// 8.
        /// </summary>
        private void SetEventGachaState(GachaEntryPoint gachaData) {
            txtEventLotNum.text = gachaData.LotNum.ToString();
            txtHaveEventMedal.text = gachaData.Payment.PossessingNum.ToString();
            txtNeedMedalToEvent.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedMedalToEventConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            btnGachaList[(int)GachaController.GachaType.Event - 1].SetEnable(true);
            canLotList[(int)GachaController.GachaType.Event - 1] = gachaData.CanLot;
            if (gachaData.CanLot) {
                txtNeedMedalToEvent.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedMedalToEvent.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
        }

        /// <summary>
        /// Only the multi entry fills the tab 5 comment and the event banner.
        /// </summary>
        private void SetEventMultiGacha(GachaEntryPoint gachaData) {
            isOpenEventGacha = true;
            needMedalToEventMulti = gachaData.Payment.Num;
            eventMultiEntryPointID = gachaData.ID;

            gachaCommentList[5].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");
            SetEventMultiGachaState(gachaData);

            btnDecideEventMultiGacha.OnEnableClick.Subscribe((_) => {
                DrawEventMultiGacha(gachaData.ID);
            });
            btnDecideEventMultiGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });
            GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                eventGachaBannerUnit.SetBanner(imgList, gachaData.ClosedAt);
            });

            isSetList[(int)GachaController.GachaType.EventMulti - 1] = true;
        }

        /// <summary>
        /// Shares txtHaveEventMedal with the single event draw, so whichever entry or response was
        /// applied last sets the medal count.
        /// </summary>
        private void SetEventMultiGachaState(GachaEntryPoint gachaData) {
            txtEventMultiLotNum.text = gachaData.LotNum.ToString();
            txtHaveEventMedal.text = gachaData.Payment.PossessingNum.ToString();
            txtNeedMedalToEventMulti.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedMedalToEventMultiConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            btnGachaList[(int)GachaController.GachaType.EventMulti - 1].SetEnable(true);
            canLotList[(int)GachaController.GachaType.EventMulti - 1] = gachaData.CanLot;
            if (gachaData.CanLot) {
                txtNeedMedalToEventMulti.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedMedalToEventMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
        }

        /// <summary>
        /// Picks the bag by LotNum: 1 is bag 1, 3 is bag 2 and 5 is bag 3. Any other LotNum is
        /// ignored.
        /// </summary>
        private void SetLuckyBagGacha(GachaEntryPoint gachaData) {
            DateTime closedAt;
            string closedAtMonth, closedAtDay, closedAtHour, closedAtMin, untilWord;

            if (gachaData.LotNum == 1) {
                needTicketToLuckyBag1 = gachaData.Payment.Num;
                luckyBag1EntryPointID = gachaData.ID;

                txtNeedTicketToLuckyBag1.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                txtNeedTicketToLuckyBagConfirm1.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                btnDetailList[6].SetEnable(true);
                detailDataList[6] = gachaData;

                // Runs after this bag's cost is cached, so the bag's own colour check uses its
                // real cost.
                SetLuckyBagGachaState(gachaData);
                btnGachaList[(int)GachaController.GachaType.LuckyBag1 - 1].SetEnable(true);

                btnDecideLuckyBagGacha1.OnEnableClick.Subscribe((_) => {
                    DrawLuckyBagGacha1(gachaData.ID);
                });
                btnDecideLuckyBagGacha1.OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
                });
            }
            else if (gachaData.LotNum == 3) {
                // Same steps as bag 1, using detail slot 7 and the LuckyBag2 slot.
                needTicketToLuckyBag2 = gachaData.Payment.Num;
                luckyBag2EntryPointID = gachaData.ID;
                txtNeedTicketToLuckyBag2.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                txtNeedTicketToLuckyBagConfirm2.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                btnDetailList[7].SetEnable(true);
                detailDataList[7] = gachaData;

                SetLuckyBagGachaState(gachaData);
                btnGachaList[(int)GachaController.GachaType.LuckyBag2 - 1].SetEnable(true);

                btnDecideLuckyBagGacha2.OnEnableClick.Subscribe((_) => {
                    DrawLuckyBagGacha2(gachaData.ID);
                });
                btnDecideLuckyBagGacha2.OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
                });
            }
            else if (gachaData.LotNum == 5) {
                // The close time is shown one second before ClosedAt, converted from seconds after
                // Constant.UNIX_EPOCH to local time. A close at exactly local midnight therefore
                // reads 23:59 of the day before.
                closedAt = Constant.UNIX_EPOCH.AddSeconds((double)(gachaData.ClosedAt - 1)).ToLocalTime();

                // Month, day, hour and minute are each padded to two digits below 10.
                closedAtMonth = closedAt.Month >= 10 ? closedAt.Month.ToString() : "0" + closedAt.Month;
                closedAtDay = closedAt.Day >= 10 ? closedAt.Day.ToString() : "0" + closedAt.Day;
                closedAtHour = closedAt.Hour >= 10 ? closedAt.Hour.ToString() : "0" + closedAt.Hour;
                closedAtMin = closedAt.Minute >= 10 ? closedAt.Minute.ToString() : "0" + closedAt.Minute;
                untilWord = GlobalContainer.LocalizationManager.GetText("UI.Suffix.Until");

                // Year, padded month and day, hour and minute, followed by the localized until
                // word in a size 18 rich-text tag.
                txtLuckyBagCloseTime.text = closedAt.Year + "/" + closedAtMonth + "/" + closedAtDay + " " + closedAtHour + ":" + closedAtMin + "<size=18>" + untilWord + "</size>";
                gachaCommentList[6].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");

                needTicketToLuckyBag3 = gachaData.Payment.Num;
                txtNeedTicketToLuckyBag3.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                txtNeedTicketToLuckyBagConfirm3.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
                btnDetailList[8].SetEnable(true);
                detailDataList[8] = gachaData;

                // Bag 3's draw button is enabled inside SetLuckyBagGachaState from the remaining
                // count, not here.
                SetLuckyBagGachaState(gachaData);

                btnDecideLuckyBagGacha3.OnEnableClick.Subscribe((_) => {
                    DrawLuckyBagGacha3(gachaData.ID);
                });
                btnDecideLuckyBagGacha3.OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
                });

                // The buy-ticket button in the ticket shortage modal is wired only when bag 3 is
                // set. It opens the gem charge modal and closes the ticket modal.
                btnDecideBuyTicket.OnEnableClick.Subscribe((_) => {
                    PlayerInfo.Instance.OpenGemChargeModal(null);
                    notEnoughTicketModal.Close();
                });
                btnDecideBuyTicket.OnPlaySE.Subscribe((bool _) => {
                    SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap3);
                });

                GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                    luckyBagGachaBannerUnit.SetBanner(imgList, null);
                });
            }
        }

        /// <summary>
        /// Updates the shared ticket count and the CanLot flag of the bag this entry belongs to,
        /// then rechecks all three bags against this entry's ticket balance.
        /// </summary>
        private void SetLuckyBagGachaState(GachaEntryPoint gachaData) {
            txtHaveTicket.text = gachaData.Payment.PossessingNum.ToString();

            if (gachaData.LotNum == 5) {
                // MaxTotalLotNum.Value throws if it is null. A negative remainder is clamped, so a
                // max of 10 with 12 drawn gives 0.
                int remainNum = gachaData.MaxTotalLotNum.Value - (int)gachaData.TotalLotNum;
                if (remainNum < 0) {
                    remainNum = 0;
                }
                remainLuckyBag3Num = remainNum;
                txtRemainLuckyBagNum.text = remainNum.ToString();
                txtMaxLuckyBagNum.text = gachaData.MaxTotalLotNum.ToString();

                canLotList[(int)GachaController.GachaType.LuckyBag3 - 1] = gachaData.CanLot;

                // Bag 3's button is enabled only while purchases remain; at 0 it cannot be tapped.
                btnGachaList[(int)GachaController.GachaType.LuckyBag3 - 1].SetEnable(remainLuckyBag3Num > 0);
            }
            else if (gachaData.LotNum == 3) {
                canLotList[(int)GachaController.GachaType.LuckyBag2 - 1] = gachaData.CanLot;
            }
            else if (gachaData.LotNum == 1) {
                canLotList[(int)GachaController.GachaType.LuckyBag1 - 1] = gachaData.CanLot;
            }

            // A cost not yet cached is 0, so that bag stays white until its own entry is
            // processed. Failing a check clears canLotList, but passing one leaves it as set
            // above.
            if (gachaData.Payment.PossessingNum < needTicketToLuckyBag1) {
                canLotList[(int)GachaController.GachaType.LuckyBag1 - 1] = false;
                txtNeedTicketToLuckyBag1.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
            else {
                txtNeedTicketToLuckyBag1.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            if (gachaData.Payment.PossessingNum < needTicketToLuckyBag2) {
                canLotList[(int)GachaController.GachaType.LuckyBag2 - 1] = false;
                txtNeedTicketToLuckyBag2.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
            else {
                txtNeedTicketToLuckyBag2.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            if (gachaData.Payment.PossessingNum < needTicketToLuckyBag3) {
                canLotList[(int)GachaController.GachaType.LuckyBag3 - 1] = false;
                txtNeedTicketToLuckyBag3.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
            else {
                txtNeedTicketToLuckyBag3.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
        }

        /// <summary>
        /// canLotList is always true, so a tap always opens the confirm panel. Whether the button
        /// can be tapped follows CanLot.
        /// </summary>
        private void SetTutorialGacha(GachaEntryPoint gachaData) {
            btnGachaList[(int)GachaController.GachaType.Tutorial - 1].SetEnable(gachaData.CanLot);
            canLotList[(int)GachaController.GachaType.Tutorial - 1] = true;

            btnDecideTutorialGacha.OnEnableClick.Subscribe((_) => {
                DrawTutorialGacha(gachaData.ID);
            });
            btnDecideTutorialGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                tutorialGachaBannerUnit.SetBanner(imgList, null);
            });
        }

        /// <summary>
        /// An entry already drawn at least once is ignored. isOpenMujijiGacha then stays false and
        /// the slot unset, so OnLoading hides tab 4.
        /// </summary>
        private void SetFirstHeroMultiGacha(GachaEntryPoint gachaData) {
            if (gachaData.TotalLotNum > 0) {
                return;
            }

            isOpenMujijiGacha = true;
            needGemToFirstHeroMulti = gachaData.Payment.Num;

            txtFirstHeroMultiLotNum.text = gachaData.LotNum.ToString();
            txtNeedGemToFirstHeroMulti.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            txtNeedGemToFirstHeroMultiConfirm.text = String.Format("{0:#,0}\r", gachaData.Payment.Num);
            btnGachaList[(int)GachaController.GachaType.FirstHeroMulti - 1].SetEnable(true);
            // Slot 6 follows CanLot. The gem handler in Start never sets it true again, but the
            // hero and VIP draws can clear it.
            canLotList[(int)GachaController.GachaType.FirstHeroMulti - 1] = gachaData.CanLot;

            btnDetailList[4].SetEnable(true);
            detailDataList[4] = gachaData;
            gachaCommentList[4].text = GlobalContainer.LocalizationManager.GetText(gachaData.TextKey + ".Description");

            if (gachaData.CanLot) {
                txtNeedGemToFirstHeroMulti.color = Constant.TEXT_COLOR_NORMAL_WHITE;
            }
            else {
                txtNeedGemToFirstHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
            }
            btnDecideFirstHeroMultiGacha.OnEnableClick.Subscribe((_) => {
                DrawFirstHeroMultiGacha(gachaData.ID);
            });
            btnDecideFirstHeroMultiGacha.OnPlaySE.Subscribe((bool _) => {
                SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap);
            });

            // The banner gets no close time for beginnerGachaID; any other GachaID passes
            // ClosedAt.
            if (gachaData.GachaID == beginnerGachaID) {
                GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                    beginnerGachaBannerUnit.SetBanner(imgList, null);
                });
            }
            else {
                GlobalContainer.BannerFactory.BuildGachaUIImage(gachaData.GachaID).Subscribe((Image[] imgList) => {
                    beginnerGachaBannerUnit.SetBanner(imgList, gachaData.ClosedAt);
                });
            }

            isSetList[(int)GachaController.GachaType.FirstHeroMulti - 1] = true;
        }

        /// <summary>
        /// Shared draw flow. Before the request it shows processing, clears isOpenConfirm, plays
        /// the draw animation and disables the back button. On a response error the not-open modal
        /// shows and the rest is skipped.
        /// </summary>
        private void DrawNormalGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            // isFreeNormal is sent as the second argument, so a free single draw is requested as
            // free.
            Elsavio.Gacha.WebApiRequester.Lot(id, isFreeNormal).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }
                // Gold spent is the local balance minus the balance in the response. Example: 5000
                // held and 3000 returned gives 2000, applied as -2000.
                uint paidGold = PlayerInfo.Instance.HaveGold - res.GachaEntryPoint.Payment.PossessingNum;
                PlayerInfo.Instance.ChangeHaveGold((int)-paidGold);
                // The multi draw uses the same gold, so it is blocked if the new balance is below
                // its cached cost.
                if (res.GachaEntryPoint.Payment.PossessingNum < needGoldToNormalMulti) {
                    canLotList[(int)GachaType.NormalMulti - 1] = false;
                    txtNeedGoldToNormalMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                // The state is refreshed from the response's entry, which can start the free
                // countdown again.
                SetNormalGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.Normal - 1);
                processing.SetActive(false);
                // Only the two normal draws pass true here and update the GachaTap daily quest.
                gachaResult.SetGachaResult(res, true, GachaType.Normal);
                PlayerInfo.Instance.UpdateDailyQuest((int)DailyQuestID.GachaTap);
            }).Subscribe((LotResponse _) => {
            });
        }

        private void DrawNormalMultiGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            // Multi draws are always requested with the free flag false.
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                uint paidGold = PlayerInfo.Instance.HaveGold - res.GachaEntryPoint.Payment.PossessingNum;
                PlayerInfo.Instance.ChangeHaveGold((int)-paidGold);
                // The single draw is blocked only when it is not free, since a free draw needs no
                // gold.
                if (!isFreeNormal && res.GachaEntryPoint.Payment.PossessingNum < needGoldToNormal) {
                    canLotList[(int)GachaType.Normal - 1] = false;
                    txtNeedGoldToNormal.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                SetNomalMultiGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.NormalMulti - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, true, GachaType.NormalMulti);
                PlayerInfo.Instance.UpdateDailyQuest((int)DailyQuestID.GachaTap);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// The gem version of the flow. After charging gems it rechecks every other gem draw
        /// (HeroMulti, VIP and FirstHeroMulti) against the new balance.
        /// </summary>
        private void DrawHeroGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, isFreeHero).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                // Same spent-from-difference rule as for gold, applied to gems.
                uint paidGem = PlayerInfo.Instance.HaveGem - res.GachaEntryPoint.Payment.PossessingNum;
                PlayerInfo.Instance.ChangeHaveGem((int)-paidGem);
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToHeroMulti) {
                    canLotList[(int)GachaType.HeroMulti - 1] = false;
                    txtNeedGemToHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToVIP) {
                    canLotList[(int)GachaType.VIP - 1] = false;
                    txtNeedGemToVIP.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToFirstHeroMulti) {
                    canLotList[(int)GachaType.FirstHeroMulti - 1] = false;
                    txtNeedGemToFirstHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                SetHeroGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.Hero - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.Hero);
            }).Subscribe((LotResponse _) => {
            });
        }

        private void DrawHeroMultiGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                uint paidGem = PlayerInfo.Instance.HaveGem - res.GachaEntryPoint.Payment.PossessingNum;
                PlayerInfo.Instance.ChangeHaveGem((int)-paidGem);
                // The single hero draw is skipped when free, as with the normal draws.
                if (!isFreeHero && res.GachaEntryPoint.Payment.PossessingNum < needGemToHero) {
                    canLotList[(int)GachaType.Hero - 1] = false;
                    txtNeedGemToHero.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToVIP) {
                    canLotList[(int)GachaType.VIP - 1] = false;
                    txtNeedGemToVIP.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToFirstHeroMulti) {
                    canLotList[(int)GachaType.FirstHeroMulti - 1] = false;
                    txtNeedGemToFirstHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                SetHeroMultiGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.HeroMulti - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.HeroMulti);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// No local balance is charged here. SetGuildGachaState shows the medal count from the
        /// response.
        /// </summary>
        private void DrawGuildGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }
                SetGuildGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.Guild - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.Guild);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// Charges gems like the hero draws. The other gem draws are switched off here by disabling
        /// their buttons instead of clearing canLotList.
        /// </summary>
        private void DrawVIPGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                uint paidGem = PlayerInfo.Instance.HaveGem - res.GachaEntryPoint.Payment.PossessingNum;
                PlayerInfo.Instance.ChangeHaveGem((int)-paidGem);
                if (!isFreeHero && res.GachaEntryPoint.Payment.PossessingNum < needGemToHero) {
                    btnGachaList[(int)GachaController.GachaType.Hero - 1].SetEnable(false);
                    txtNeedGemToHero.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToHeroMulti) {
                    btnGachaList[(int)GachaController.GachaType.HeroMulti - 1].SetEnable(false);
                    txtNeedGemToHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToFirstHeroMulti) {
                    btnGachaList[(int)GachaController.GachaType.FirstHeroMulti - 1].SetEnable(false);
                    txtNeedGemToFirstHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                // Rebuilds the VIP state from the response, including the remaining count that
                // enables or disables its button.
                SetVIPGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.VIP - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.VIP);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// Medals are not charged to PlayerInfo. Only the other event draw is rechecked before the
        /// state refresh shows the new medal count.
        /// </summary>
        private void DrawEventGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                if (res.GachaEntryPoint.Payment.PossessingNum < needMedalToEventMulti) {
                    canLotList[(int)GachaType.EventMulti - 1] = false;
                    txtNeedMedalToEventMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                SetEventGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.Event - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.Event);
            }).Subscribe((LotResponse _) => {
            });
        }

        private void DrawEventMultiGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                // Same recheck as the single event draw, applied to the single draw's cost.
                if (res.GachaEntryPoint.Payment.PossessingNum < needMedalToEvent) {
                    canLotList[(int)GachaType.Event - 1] = false;
                    txtNeedMedalToEvent.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                SetEventMultiGachaState(res.GachaEntryPoint);

                CloseConfirm((int)GachaType.EventMulti - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.EventMulti);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// The ticket balance in the response drives SetLuckyBagGachaState, which rechecks all
        /// three bags.
        /// </summary>
        private void DrawLuckyBagGacha1(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                SetLuckyBagGachaState(res.GachaEntryPoint);
                CloseConfirm((int)GachaType.LuckyBag1 - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.LuckyBag1);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// Same as bag 1, with the LuckyBag2 slot.
        /// </summary>
        private void DrawLuckyBagGacha2(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                SetLuckyBagGachaState(res.GachaEntryPoint);
                CloseConfirm((int)GachaType.LuckyBag2 - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.LuckyBag2);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// Same as bag 1, with the LuckyBag3 slot. The state refresh also updates its remaining
        /// count and button.
        /// </summary>
        private void DrawLuckyBagGacha3(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                SetLuckyBagGachaState(res.GachaEntryPoint);
                CloseConfirm((int)GachaType.LuckyBag3 - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.LuckyBag3);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// isDrawFirstHeroMulti is set before the request, so the end handler in Start asks for
        /// suggestions.
        /// </summary>
        private void DrawFirstHeroMultiGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            isDrawFirstHeroMulti = true;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.Lot(id, false).Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }

                uint paidGem = PlayerInfo.Instance.HaveGem - res.GachaEntryPoint.Payment.PossessingNum;
                PlayerInfo.Instance.ChangeHaveGem((int)-paidGem);
                // On success the Mujiji tab is hidden and tab 0 selected, since
                // SetFirstHeroMultiGacha skips an entry already drawn.
                isOpenMujijiGacha = false;
                tabList[4].gameObject.SetActive(false);
                SwitchTab(0);
                // The remaining gem draws are rechecked against the new balance, as in the other
                // gem draws.
                if (!isFreeHero && res.GachaEntryPoint.Payment.PossessingNum < needGemToHero) {
                    canLotList[(int)GachaType.Hero - 1] = false;
                    txtNeedGemToHero.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToHeroMulti) {
                    canLotList[(int)GachaType.HeroMulti - 1] = false;
                    txtNeedGemToHeroMulti.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }
                if (res.GachaEntryPoint.Payment.PossessingNum < needGemToVIP) {
                    canLotList[(int)GachaType.VIP - 1] = false;
                    txtNeedGemToVIP.color = Constant.TEXT_COLOR_NEGATIVE_LIGHT;
                }

                CloseConfirm((int)GachaType.FirstHeroMulti - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.FirstHeroMulti);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// Uses the tutorial lot request, which takes no entry ID. No balances are rechecked.
        /// </summary>
        private void DrawTutorialGacha(uint id) {
            processing.SetActive(true);
            isOpenConfirm = false;
            ChangeStateToDrawGacha();
            BackButtonController.Instance.IsEnable(false);
            Elsavio.Gacha.WebApiRequester.LotTutorialGacha().Do((LotResponse res) => {
                if (res.Error != null) {
                    ShowNotOpenModal();
                    return;
                }
                CloseConfirm((int)GachaType.Tutorial - 1);
                processing.SetActive(false);
                gachaResult.SetGachaResult(res, false, GachaType.Tutorial);
            }).Subscribe((LotResponse _) => {
            });
        }

        /// <summary>
        /// Shows the not-open modal and hides the processing overlay. It is the only step each Draw
        /// method takes when the response carries an error.
        /// </summary>
        private void ShowNotOpenModal() {
            notOpenModal.SetActive(true);
            processing.SetActive(false);
        }
    }
}
