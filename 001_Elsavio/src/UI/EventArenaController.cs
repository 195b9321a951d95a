/*
 * Drives the arena event screen by wiring button, modal and character-select streams in Start,
 * then running the OnLoading coroutine. That coroutine waits until player info and character
 * select are loaded and an arena event ID has come from the menu's notification check, then calls
 * LoadEventData, whose response chains into LoadMyInfo for the remaining count and decks. Choosing
 * a department (by button, or restored from the saved query after returning from battle) shows its
 * rank, deck, opponent candidates and history. Picking an opponent opens character selection, and
 * starting the battle saves that team per department and moves to the battle scene. Per-department
 * arrays use index 0 to 2 for department values 1 to 3.
 */
using Elsavio.BattleScene.Bridge;
using Elsavio.Core.Game.Character;
using Elsavio.Core.Game.Event;
using Elsavio.Core.Game.Event.ArenaEvent;
using Elsavio.Core.WebApi.Response.Event;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using Elsavio.Core.WebApi.Response.Notice;
using Elsavio.Core.WebApi.Response.Player;
using Elsavio.Event.ArenaEvent;
using Elsavio.Localization;
using Elsavio.Player;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using System;
using System.Collections;

namespace Elsavio.UI
{
    public class EventArenaController : MonoBehaviour
    {
        [SerializeField] EventArenaBattleDeck arenaBattleDeck;
        [SerializeField] private EventArenaPanel[] arenaPanelList;
        [SerializeField] private Text txtRank;
        [SerializeField] private Text txtGetSpeed;
        [SerializeField] private Text txtRemainNumInTop;
        [SerializeField] private Text txtMaxNumInTop;
        [SerializeField] private Text txtRemainNum;
        [SerializeField] private Text txtMaxNum;
        [SerializeField] private BtnCommon btnBack;
        [SerializeField] private BtnCommon btnRecover;
        [SerializeField] private BtnCommon btnRecoverInTop;
        [SerializeField] private BtnCommon btnChangeBattlePlayer;
        [SerializeField] private GameObject processing;
        [SerializeField] private EventArenaRecoverModal eventArenaRecoverModal;
        [SerializeField] private EventArenaInfo arenaInfo;
        [SerializeField] BtnCommon btnMoreHistroy;
        [SerializeField] EventArenaHistoryPiece[] arenaHistoryPieceList;
        [SerializeField] EventArenaHistoryPanel arenaHistoryPanel;
        [SerializeField] BtnCommon btnRanking;
        [SerializeField] EventArenaRankingPanel arenaRankingPanel;
        [SerializeField] EventArenaReceivePanel eventArenaReceivePanel;
        [SerializeField] private GameObject eventTopPanel;
        [SerializeField] private GameObject btnWrapper;
        [SerializeField] private BtnCommon[] btnDepartmentList;
        [SerializeField] private GameObject[] bgDepartmentList;
        [SerializeField] private Text[] txtCurrentRankList;
        [SerializeField] private Text[] txtGetSpeedList;
        [SerializeField] private MenuController menuController;
        [SerializeField] private Image iconFeverInTop;
        [SerializeField] private Image iconFever;
        [SerializeField] private GameObject endEventAlert;
        [SerializeField] private Text txtOpenDate;
        [SerializeField] private Text txtEventPoint;
        [SerializeField] private Text txtUnreceivedEventPoint;
        [SerializeField] private Text txtUnreceivedVipBonus;
        [SerializeField] private Text txtTotalGetSpeed;
        [SerializeField] private BtnCommon btnReceive;
        [SerializeField] private BtnCommon btnHelp;
        [SerializeField] private BtnCommon btnRemainNumContainer;
        [SerializeField] private BtnCommon btnRemainNumContainerInTop;
        [SerializeField] private GameObject remainNumRecoverTimePopUp;
        [SerializeField] private GameObject remainNumNotFullRecoverWrapper;
        [SerializeField] private GameObject remainNumFullRecoverText;
        [SerializeField] private SimpleModal helpPanel;
        [SerializeField] private Text txtUntilRemainNumRecover;
        [SerializeField] AlertModal alertCloseEvent;

        private bool isLoad = false;
        private bool isOpenArena = false;
        private UInt32 playerID = 0;
        private bool isGetRanking = false;
        private int selectedDepartmentIndex;
        private UInt32[] defaultCharacterIdList;
        private ArenaEventPlayer[] battlePlayerDataList;
        private UInt32 eventID;
        private UInt32 closeTime;
        private ArenaEventDepartment[] departmentDataList;
        private ArenaEventBattleCaharacter[] battleDeckList;
        private GetRankingSummaryResponse[] rankingDataList;
        private GetHistoriesResponse[] historyDataList;
        private IDisposable remainNumTimer;
        private byte lastRemainNum;
        private UInt32 lastRemainNumUpdatedAt;
        private UInt32 remainNumRecoverTime;
        /// <summary>
        /// Computes the current remaining count and the full-recovery time from the last server
        /// snapshot (value plus update timestamp) and the clock.
        /// </summary>
        private ArenaEventBPHandler remainNumHandler = new ArenaEventBPHandler();
        /// <summary>
        /// Subscribers ignore the pushed value; the handler in Start re-reads CurrentRemainNum and
        /// MaxRemainNum when it refreshes the text.
        /// </summary>
        public Subject<byte> OnChangedRemainNum = new Subject<byte>();
        /// <summary>
        /// Maps array index to department value: index 0 is department 1, index 1 is department 2,
        /// index 2 is department 3. Every per-department array in this class uses that index.
        /// </summary>
        private byte[] departmentList = new byte[] { 1, 2, 3 };
        /// <summary>
        /// Recomputed on every read from the stored snapshot and the current Unix time, so the
        /// value can rise between reads without any server call.
        /// </summary>
        public byte CurrentRemainNum { get { return this.remainNumHandler.CurrentValue(lastRemainNum, lastRemainNumUpdatedAt, GlobalContainer.TimeHandler.UnixTime); } }
        public byte MaxRemainNum { get { return this.remainNumHandler.MaxValue(); } }

        void Start()
        {
            // Caches indexed by department, sized to the number of department buttons. A null slot
            // means that department has not been fetched yet; OpenRanking and OpenDepartment fill
            // them on first use.
            this.rankingDataList = new GetRankingSummaryResponse[this.btnDepartmentList.Length];
            this.historyDataList = new GetHistoriesResponse[this.btnDepartmentList.Length];
            // Both the top-panel and department-panel counters are refreshed together. The pushed
            // value is ignored, so the text always matches the handler's live result.
            OnChangedRemainNum.Subscribe(n => {
                this.txtRemainNumInTop.text = this.CurrentRemainNum.ToString();
                this.txtMaxNumInTop.text = this.MaxRemainNum.ToString();
                this.txtRemainNum.text = this.CurrentRemainNum.ToString();
                this.txtMaxNum.text = this.MaxRemainNum.ToString();
            }).AddTo(this);

            foreach (var arenaPanel in arenaPanelList)
            {
                // The checks run in a fixed order. A closed event shows the alert even when tries
                // remain. A zero count opens the recovery modal instead of the opponent info. Only
                // otherwise is the candidate in this panel opened, using the index the panel
                // reports.
                arenaPanel.OnEnableClick.Subscribe((index) =>
                {
                    if (GlobalContainer.TimeHandler.UnixTime >= this.closeTime)
                    {
                        this.alertCloseEvent.OnOpen();
                    }
                    else if (this.CurrentRemainNum < 1)
                    {
                        eventArenaRecoverModal.Open(eventID);
                    }
                    else
                    {
                        arenaInfo.OpenArenaInfo(this.battlePlayerDataList[index], this.departmentList[this.selectedDepartmentIndex]);
                    }
                });
                arenaPanel.OnPlaySE.Subscribe((_) =>
                {
                    SoundController.Instance.PlaySE(2001001);
                });
            }

            foreach (var button in btnDepartmentList)
            {
                button.OnEnableClick.Subscribe((index) => {
                    this.OpenDepartment(index);
                });
                button.OnPlaySE.Subscribe((_) =>
                {
                    SoundController.Instance.PlaySE(2001001);
                });
            }
            btnBack.OnEnableClick.Subscribe((index) => {
                this.OpenTopPanel();
            });
            btnBack.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001003);
            });
            btnMoreHistroy.OnEnableClick.Subscribe(_ => {
                arenaHistoryPanel.OpenHistory();
            });
            btnMoreHistroy.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            // デッキ編集時に、ArenaPanelListの点滅が邪魔なので消しておく
            this.arenaBattleDeck.OnOpenEdit.Subscribe(_ => this.HideArenaPanelList());

            this.arenaBattleDeck.OnSetDeck.Subscribe(deck => this.battleDeckList[this.selectedDepartmentIndex] = deck).AddTo(this);

            this.arenaInfo.OnSelectBattle.Subscribe((id) =>
            {
                // A department with no TagFlags yields a null tag set, which is passed as-is so
                // the select panel gets no tag restriction from here.
                var tagSet = !string.IsNullOrEmpty(this.departmentDataList[this.selectedDepartmentIndex].TagFlags) ? new CharacterTagSet(this.departmentDataList[this.selectedDepartmentIndex].TagFlags) : null;

                // Each department has its own saved-team key. The same three keys are written in
                // the OnStartBattle handler, so reopening selection for a department preselects
                // the team last used there.
                if (this.selectedDepartmentIndex == 0)
                {
                    this.defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultEventArena1BattleCharacter");
                }
                else if (this.selectedDepartmentIndex == 1)
                {
                    this.defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultEventArena2BattleCharacter");
                }
                else if (this.selectedDepartmentIndex == 2)
                {
                    this.defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultEventArena3BattleCharacter");
                }

                // Holds the chosen opponent until OnStartBattle passes it to the battle
                // transition.
                this.playerID = (UInt32)id;
                this.HideArenaPanelList();
                // The department's MaxCharacterNum caps how many characters the panel accepts.
                BattleCharacterSelect.Instance.OpenPanel(false, this.defaultCharacterIdList, null, null, null, tagSet, this.departmentDataList[this.selectedDepartmentIndex].MaxCharacterNum);

            });

            // Fetches a new set of opponent candidates for the currently selected department.
            this.btnChangeBattlePlayer.OnEnableClick.Subscribe(_ => 
            {
                this.LoadBattlePlayerInfo();
            });
            btnChangeBattlePlayer.OnPlaySE.Subscribe((_) =>
           {
               SoundController.Instance.PlaySE(2001001);
           });

            btnRecover.OnEnableClick.Subscribe(_ => this.eventArenaRecoverModal.Open(eventID));

            btnRecover.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            btnRecoverInTop.OnEnableClick.Subscribe(_ => this.eventArenaRecoverModal.Open(eventID));
            btnRecoverInTop.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            btnRanking.OnEnableClick.Subscribe(_ => this.OpenRanking());
            btnRanking.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            btnReceive.OnEnableClick.Subscribe(_ => this.ReceiveEventPoint());
            btnReceive.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            // Places the recovery-time popup relative to the counter, scaled by the screen aspect
            // ratio. At 1920x1080 the ratio is about 1.78, so the popup moves about 2.49 units
            // left and 1.78 down. The time text is drawn before the popup is shown so it never
            // appears stale.
            btnRemainNumContainer.OnEnableTouch.Subscribe(_ =>
            {
                var ratio = (float)Screen.width / (float)Screen.height;
                var pos = btnRemainNumContainer.transform.position;
                pos.x = pos.x - 1.4f * ratio;
                pos.y = pos.y - 1 * ratio;
                this.DrawRemainNumRecoverTime();
                remainNumRecoverTimePopUp.transform.position = pos;
                remainNumRecoverTimePopUp.SetActive(true);
            }).AddTo(this);
            btnRemainNumContainer.OnEnableRelease.Subscribe(_ =>
            {
                remainNumRecoverTimePopUp.SetActive(false);
            }).AddTo(this);

            // Same popup as the department counter, but shifted upward (0.8 times the ratio)
            // instead of downward, because this counter sits in the top panel.
            btnRemainNumContainerInTop.OnEnableTouch.Subscribe(_ =>
            {
                var ratio = (float)Screen.width / (float)Screen.height;
                var pos = btnRemainNumContainerInTop.transform.position;
                pos.x = pos.x - 1.4f * ratio;
                pos.y = pos.y + 0.8f * ratio;
                this.DrawRemainNumRecoverTime();
                remainNumRecoverTimePopUp.transform.position = pos;
                remainNumRecoverTimePopUp.SetActive(true);
            }).AddTo(this);
            btnRemainNumContainerInTop.OnEnableRelease.Subscribe(_ =>
            {
                remainNumRecoverTimePopUp.SetActive(false);
            }).AddTo(this);

            // The modal returns fresh player data. The snapshot is replaced and the recovery
            // buttons are hidden, because a successful recovery leaves the count above zero.
            this.eventArenaRecoverModal.OnRecoverRemainNum.Subscribe((arenaEventPlayer) =>
            {
                this.btnRecover.gameObject.SetActive(false);
                this.btnRecoverInTop.gameObject.SetActive(false);
                this.lastRemainNum = (byte)arenaEventPlayer.LastArenaEventBP;
                this.lastRemainNumUpdatedAt = arenaEventPlayer.LastArenaEventBPUpdatedAt;
                this.OnChangedRemainNum.OnNext(this.CurrentRemainNum);
            });

            this.btnHelp.OnEnableClick.Subscribe(_ => this.helpPanel.Open());
            btnHelp.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001001);
            });

            // Saves the chosen characters under the current department's key before transiting, so
            // the default selection survives the scene change.
            BattleCharacterSelect.Instance.OnStartBattle.Subscribe(data =>
            {
                if (this.selectedDepartmentIndex == 0)
                {
                    BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultEventArena1BattleCharacter", data.playerCharacterIDs);
                }
                else if (this.selectedDepartmentIndex == 1)
                {
                    BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultEventArena2BattleCharacter", data.playerCharacterIDs);
                }
                else if (this.selectedDepartmentIndex == 2)
                {
                    BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultEventArena3BattleCharacter", data.playerCharacterIDs);
                }

                Transition.TransitToArenaEventBattle(this.playerID, data.playerCharacterIDs, data.mercenaryID);
            }).AddTo(this);


            // The opponent panels hidden while selection was open are shown again one frame after
            // the panel closes.
            BattleCharacterSelect.Instance.OnClosePanel.Subscribe(data =>
            {
                Observable.TimerFrame(1).Subscribe(__ =>
                {
                    foreach (var panel in this.arenaPanelList)
                    {
                        panel.ShowPanel();
                    }
                });
            }).AddTo(this);

            // The first Arena-type notice supplies the event ID and dates. That nonzero ID is what
            // lets OnLoading proceed. With no such notice, the end alert is shown and loading is
            // hidden here, because OnLoading keeps waiting on an event ID of 0.
            menuController.OnCheckNotification.Subscribe(notice =>
            {
                var isExist = false;
                foreach (var eventNotice in notice.EventNotices)
                {
                    if (eventNotice.EventType == Elsavio.Core.Game.Event.EventType.Arena)
                    {
                        isExist = true;
                        this.eventID = eventNotice.EventID;
                        this.SetOpenDate(eventNotice);
                        break;
                    }
                }

                if (!isExist)
                {
                    this.endEventAlert.SetActive(true);
                    SoundController.Instance.PlayBGM(1004009);
                    UILoading.Instance.HideLoading();
                }
            }).AddTo(this);

            // Returning from a battle skips the reload, so the character list already held by
            // BattleCharacterSelect is kept.
            if (UILoading.Instance.GetPreviousHistory() != "BattleScene")
            {
                BattleCharacterSelect.Instance.ReloadCharacterList();
            }

            BackButtonController.Instance.OnBack.Subscribe(_ =>
            {
                UILoading.Instance.LoadScene("Main");
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);

            this.StartCoroutine(this.OnLoading());
        }

        /// <summary>
        /// The first loop polls once per frame for three conditions. The second waits for isLoad,
        /// which becomes true at the end of LoadMyInfo's response handler.
        /// </summary>
        private IEnumerator OnLoading()
        {
            while (!PlayerInfo.Instance.isLoad || !BattleCharacterSelect.Instance.isLoad || this.eventID == 0)
            {
                yield return new WaitForEndOfFrame();
            }

            this.LoadEventData();

            while (!this.isLoad)
            {
                yield return new WaitForEndOfFrame();
            }

            // isOpenArena is set in SetOpenDate only while the event is still open. When coming
            // back from a battle or the character list, the stored query holds the department
            // value (index+1), so subtracting 1 restores the index. Passing true hides the top
            // panel at once instead of fading it.
            if (this.isOpenArena)
            {
                if (UILoading.Instance.GetPreviousHistory() == "BattleScene" || UILoading.Instance.GetPreviousHistory() == "CharacterList")
                {
                    int selectedDepartment = UILoading.Instance.GetQuery("SelectedEventArenaDepartment");

                    this.OpenDepartment(selectedDepartment - 1, true);
                }
            }

            UILoading.Instance.HideLoading();

            SoundController.Instance.PlayBGM(1004009);
        }

        /// <summary>
        /// The array is rebuilt on each call. A slot stays null when the response has no entry for
        /// that department.
        /// </summary>
        private void LoadEventData()
        {
            this.departmentDataList = new ArenaEventDepartment[this.btnDepartmentList.Length];

            Elsavio.Event.ArenaEvent.WebApiRequester.Index(this.eventID).Do(res =>
            {
                // A CannotShow error stops processing here, so LoadMyInfo is not called.
                if (res.Error != null && res.Error.CannotShow)
                {
                    this.endEventAlert.SetActive(true);
                    SoundController.Instance.PlayBGM(1004002);
                    UILoading.Instance.HideLoading();

                    return;
                }

                // Rank 0 is shown as "-". Speeds are stored per second and shown per hour, e.g. 2
                // per second displays 7200.
                foreach (var dData in res.ArenaEventDepartments)
                {
                    
                    if (dData.Department == this.departmentList[0])
                    {
                        this.departmentDataList[0] = dData;
                        this.txtCurrentRankList[0].text = dData.CurrentRank != 0 ? dData.CurrentRank.ToString() : "-";
                        this.txtGetSpeedList[0].text = (dData.PointPerSecond * 3600).ToString();
                    }
                    else if (dData.Department == this.departmentList[1])
                    {
                        this.departmentDataList[1] = dData;
                        this.txtCurrentRankList[1].text = dData.CurrentRank != 0 ? dData.CurrentRank.ToString() : "-";
                        this.txtGetSpeedList[1].text = (dData.PointPerSecond * 3600).ToString();
                    }
                    else if (dData.Department == this.departmentList[2])
                    {
                        this.departmentDataList[2] = dData;
                        this.txtCurrentRankList[2].text = dData.CurrentRank != 0 ? dData.CurrentRank.ToString() : "-";
                        this.txtGetSpeedList[2].text = (dData.PointPerSecond * 3600).ToString();
                    }
                }

                // With nothing to receive, the receive button is disabled.
                if (res.TotalReceivablePoint == 0)
                {
                    this.btnReceive.SetEnable(false);
                }
                this.txtUnreceivedEventPoint.text = res.TotalReceivablePoint.ToString();
                this.txtUnreceivedVipBonus.text = res.EventPointVipBonus.ToString();
                this.txtTotalGetSpeed.text = (res.TotalPointPerSecond * 3600).ToString();
                this.iconFeverInTop.enabled = res.IsFeverTime;
                this.iconFever.enabled = res.IsFeverTime;
                // LoadMyInfo starts only after the department data is stored, and OpenDepartment
                // later reads both.
                this.LoadMyInfo();
            }).Subscribe(_ =>
            {

            });
        }

        /// <summary>
        /// The panels are hidden after a 0.4 second delay rather than at once.
        /// </summary>
        private void HideArenaPanelList()
        {
            Observable.Timer(TimeSpan.FromSeconds(0.40f)).Subscribe(_ =>
            {
                foreach (var panel in this.arenaPanelList)
                {
                    panel.HidePanel();
                }
            });
        }

        private void LoadMyInfo()
        {
            // Decks are rebuilt on each load. A department with no deck entry in the response
            // keeps a null slot, and that null is passed to the battle deck on open.
            this.battleDeckList = new ArenaEventBattleCaharacter[this.btnDepartmentList.Length];

            Elsavio.Event.ArenaEvent.WebApiRequester.GetOwnArenaEventStatus(this.eventID).Do(arenaData =>
            {
                this.lastRemainNum = (byte)arenaData.ArenaEventPlayer.LastArenaEventBP;
                this.lastRemainNumUpdatedAt = arenaData.ArenaEventPlayer.LastArenaEventBPUpdatedAt;
                // The full-recovery time is computed once from this snapshot and is what
                // DrawRemainNumRecoverTime counts down to.
                this.remainNumRecoverTime = this.remainNumHandler.GetFullRecoveredAt(lastRemainNum, lastRemainNumUpdatedAt);
                this.OnChangedRemainNum.OnNext(this.CurrentRemainNum);

                foreach (var deck in arenaData.ArenaEventPlayer.ArenaEventBattleCaharacter)
                {
                    
                    if (deck.Department == this.departmentList[0])
                    {
                        this.battleDeckList[0] = deck;
                    }
                    else if (deck.Department == this.departmentList[1])
                    {
                        this.battleDeckList[1] = deck;
                    }
                    else if (deck.Department == this.departmentList[2])
                    {
                        this.battleDeckList[2] = deck;
                    }
                }

                // Below the server's maximum, the countdown text is shown and the one-second timer
                // starts. At or above it, the full-recovery text is shown and no timer runs.
                if (this.CurrentRemainNum < arenaData.ArenaEventPlayer.MaxArenaEventBP)
                {
                    this.remainNumNotFullRecoverWrapper.SetActive(true);
                    this.remainNumFullRecoverText.SetActive(false);
                    this.StartRemainNumTimer();
                }
                else
                {
                    this.remainNumNotFullRecoverWrapper.SetActive(false);
                    this.remainNumFullRecoverText.SetActive(true);
                }

                // The recovery buttons appear only when no tries are left; the timer and the
                // recovery modal hide them again.
                if (this.CurrentRemainNum <= 0)
                {
                    this.btnRecover.gameObject.SetActive(true);
                    this.btnRecoverInTop.gameObject.SetActive(true);
                }

                this.isLoad = true;
            }).Subscribe(_ =>
            {

            });
            // Runs right away, before the status response arrives. The format groups thousands, so
            // 1234567 becomes "1,234,567" (separator per current culture), followed by a carriage
            // return.
            this.txtEventPoint.text = string.Format("{0:#,0}\r", PlayerInfo.Instance.GetPlayerStatus().EventPoint);
        }

        /// <summary>
        /// Scan carries the last seen count, so OnChangedRemainNum fires only on ticks where the
        /// count actually changed, e.g. 2 then 2 then 3 fires once. Interval first emits after one
        /// second, so remainNumTimer is already assigned when a tick disposes it on reaching the
        /// maximum.
        /// </summary>
        private void StartRemainNumTimer()
        {
            remainNumTimer = Observable.Interval(TimeSpan.FromSeconds(1))
                .Scan((byte)CurrentRemainNum, (prev, _) => {
                    if (prev != this.CurrentRemainNum)
                    {
                        this.OnChangedRemainNum.OnNext(this.CurrentRemainNum);
                    }
                    // While the popup is open, its countdown is redrawn each second.
                    if (this.remainNumRecoverTimePopUp.activeSelf)
                    {
                        this.DrawRemainNumRecoverTime();
                    }
                    if (this.CurrentRemainNum > 0)
                    {
                        this.btnRecover.gameObject.SetActive(false);
                        this.btnRecoverInTop.gameObject.SetActive(false);
                    }
                    if (this.CurrentRemainNum >= this.MaxRemainNum)
                    {
                        this.remainNumNotFullRecoverWrapper.SetActive(false);
                        this.remainNumFullRecoverText.SetActive(true);
                        remainNumTimer.Dispose();
                    }
                    return this.CurrentRemainNum;
                })
                .Subscribe(_ => { })
                .AddTo(this);
        }

        /// <summary>
        /// Splits the seconds left until full recovery into zero-padded minutes and seconds. For
        /// example, 125 seconds left gives "02:05", and 600 seconds gives "10:00".
        /// </summary>
        private void DrawRemainNumRecoverTime()
        {
            var minute = (int)((this.remainNumRecoverTime - GlobalContainer.TimeHandler.UnixTime) / 60);
            var second = (int)((this.remainNumRecoverTime - GlobalContainer.TimeHandler.UnixTime) % 60);
            var min = minute >= 10 ? minute.ToString() : "0" + minute;
            var sec = second >= 10 ? second.ToString() : "0" + second;

            this.txtUntilRemainNumRecover.text = min + ":" + sec;
        }

        /// <summary>
        /// The processing overlay stays visible until the candidate response is handled.
        /// </summary>
        private void LoadBattlePlayerInfo()
        {
            this.processing.SetActive(true);

            // 相手表示用のパネルをリセット
            for (int i = 0, cnt = this.arenaPanelList.Length; i < cnt; i++)
            {
                this.arenaPanelList[i].ResetPanel();
            }

            Elsavio.Event.ArenaEvent.WebApiRequester.GetOpponentCandidates(this.eventID, this.departmentDataList[this.selectedDepartmentIndex].Department).Do(res =>
            {
                var arrLength = res.OpponentCandidates.Length;
                this.battlePlayerDataList = new ArenaEventPlayer[arrLength];
                // Candidate i always goes to panel i, so the response must contain no more
                // candidates than there are panels. A candidate is stored for the click handler
                // only if one of its deck entries matches the selected department; otherwise its
                // slot stays null.
                for (int i = 0; i < arrLength; i++)
                {
                    for (int j = 0, len = res.OpponentCandidates[i].ArenaEventBattleCaharacter.Length; j < len; j++)
                    {
                        if (res.OpponentCandidates[i].ArenaEventBattleCaharacter[j].Department == this.departmentList[this.selectedDepartmentIndex])
                        {
                            this.battlePlayerDataList[i] = res.OpponentCandidates[i];
                        }
                    }

                    this.arenaPanelList[i].SetInfo(res.OpponentCandidates[i], this.departmentList[this.selectedDepartmentIndex]);
                }

                this.processing.SetActive(false);
            }).Subscribe(_ =>
            {

            });
        }

        /// <summary>
        /// Times are converted from Unix seconds to local time. Each field is padded to two digits,
        /// e.g. month 3 becomes "03", giving a range like "03/01 12:00 〜 03/08 11:59".
        /// </summary>
        private void SetOpenDate(EventNotice notice)
        {
            DateTime openTime = Constant.UNIX_EPOCH.AddSeconds(notice.OpenedAt).ToLocalTime();
            DateTime closeTime = Constant.UNIX_EPOCH.AddSeconds(notice.ClosedAt - 1).ToLocalTime();// 表示上、終了の一秒前を表示しています。
            var openMonth = openTime.Month >= 10 ? openTime.Month.ToString() : "0" + openTime.Month;
            var openDay = openTime.Day >= 10 ? openTime.Day.ToString() : "0" + openTime.Day;
            var openHour = openTime.Hour >= 10 ? openTime.Hour.ToString() : "0" + openTime.Hour;
            var openMin= openTime.Minute >= 10 ? openTime.Minute.ToString() : "0" + openTime.Minute;
            var closeMonth = closeTime.Month >= 10 ? closeTime.Month.ToString() : "0" + closeTime.Month;
            var closeDay = closeTime.Day >= 10 ? closeTime.Day.ToString() : "0" + closeTime.Day;
            var closeHour = closeTime.Hour >= 10 ? closeTime.Hour.ToString() : "0" + closeTime.Hour;
            var closeMin = closeTime.Minute >= 10 ? closeTime.Minute.ToString() : "0" + closeTime.Minute;
            this.txtOpenDate.text = openMonth + "/" + openDay + " " + openHour + ":" + openMin + " 〜 " + closeMonth + "/" + closeDay + " " + closeHour + ":" + closeMin;
            // The close time is stored for the click check in Start. An event that has already
            // closed hides the button wrapper and leaves isOpenArena false, so no department is
            // restored on load.
            this.closeTime = notice.ClosedAt;
            if (GlobalContainer.TimeHandler.UnixTime >= notice.ClosedAt)
            {
                this.btnWrapper.SetActive(false);
            }
            else
            {
                this.isOpenArena = true;
            }
        }

        /// <summary>
        /// All history pieces are hidden first, so a short or null list leaves the unused ones
        /// hidden.
        /// </summary>
        private void SetHistory(ArenaEventPlayerHistory[] dataList, byte department)
        {
            foreach (var history in this.arenaHistoryPieceList)
            {
                history.gameObject.SetActive(false);
            }

            if (dataList==null)
            {
                return;
            }

            // Each piece gets an entry plus the entry after it (or null). With two entries, piece
            // 0 gets (0, 1) and piece 1 gets (1, null). Only the first two entries show here; the
            // full list goes to the history panel.
            if (dataList.Length > 0)
            {
                if (dataList.Length > 1)
                {
                    this.arenaHistoryPieceList[0].SetHistory(department, dataList[0], dataList[1]);
                }
                else
                {
                    this.arenaHistoryPieceList[0].SetHistory(department, dataList[0], null);
                }
                this.arenaHistoryPieceList[0].gameObject.SetActive(true);
            }
            if (dataList.Length > 1)
            {
                if (dataList.Length > 2)
                {
                    this.arenaHistoryPieceList[1].SetHistory(department, dataList[1], dataList[2]);
                }
                else
                {
                    this.arenaHistoryPieceList[1].SetHistory(department, dataList[1], null);
                }
                this.arenaHistoryPieceList[1].gameObject.SetActive(true);
            }

            this.arenaHistoryPanel.SetHistoryPanel(dataList, this.eventID, department);
        }


        /// <summary>
        /// Updates the rank, speed and highlight, stores index+1 so OnLoading can restore the
        /// department after a battle, then sets the deck and fetches opponents. The order matters
        /// because selectedDepartmentIndex must be set before SetBattleDeck and
        /// LoadBattlePlayerInfo read it.
        /// </summary>
        private void OpenDepartment(int index, bool isDefault = false)
        {
            this.selectedDepartmentIndex = index;
            this.txtRank.text = this.departmentDataList[index].CurrentRank != 0 ? this.departmentDataList[index].CurrentRank.ToString() : "-";
            this.txtGetSpeed.text = (this.departmentDataList[index].PointPerSecond * 3600).ToString();

            for (int i = 0, cnt = this.btnDepartmentList.Length; i < cnt; i++)
            {
                this.bgDepartmentList[i].SetActive(i == index);
            }

            UILoading.Instance.SetQuery("SelectedEventArenaDepartment", index+1);

            this.arenaBattleDeck.SetBattleDeck(this.eventID, this.battleDeckList[this.selectedDepartmentIndex], this.departmentDataList[this.selectedDepartmentIndex]); 

            this.LoadBattlePlayerInfo();

            if (isDefault)
            {
                this.eventTopPanel.SetActive(false);
            }

            // History is fetched once per department and then reused. Either path ends by fading
            // the top panel to alpha 0 over 0.2 seconds and deactivating it.
            if (this.historyDataList[index] == null)
            {
                Elsavio.Event.ArenaEvent.WebApiRequester.GetHistories(this.eventID, this.departmentDataList[index].Department).Do(historyData =>
                {
                    this.historyDataList[this.selectedDepartmentIndex] = historyData;
                    this.SetHistory(this.historyDataList[this.selectedDepartmentIndex].ArenaEventPlayerHistoryResponse, this.departmentDataList[this.selectedDepartmentIndex].Department);
                    TweenA.Add(this.eventTopPanel, 0.2f, 0f).Then(() =>
                    {
                        this.eventTopPanel.SetActive(false);
                    });
                }).Subscribe();
            }
            else
            {
                this.SetHistory(this.historyDataList[this.selectedDepartmentIndex].ArenaEventPlayerHistoryResponse, this.departmentDataList[this.selectedDepartmentIndex].Department);
                TweenA.Add(this.eventTopPanel, 0.2f, 0f).Then(() =>
                {
                    this.eventTopPanel.SetActive(false);
                });
            }
        }

        /// <summary>
        /// The panel is activated before the fade so it is visible while its alpha rises from 0 to
        /// 1.
        /// </summary>
        private void OpenTopPanel()
        {
            this.eventTopPanel.SetActive(true);
            TweenA.Add(this.eventTopPanel, 0.2f, 1f).From(0f);
        }

        /// <summary>
        /// The heading uses the localized name for the selected department. Ranking data is fetched
        /// by the department's RankingID only on first open and served from the cache afterward.
        /// </summary>
        private void OpenRanking()
        {
            var localizationManager = GlobalContainer.LocalizationManager;
            string departmentName = string.Empty;

            if (this.selectedDepartmentIndex == 0)
            {
                departmentName = localizationManager.GetText("Event.Arena.Button.EventArena1");
            }
            else if (this.selectedDepartmentIndex == 1)
            {
                departmentName = localizationManager.GetText("Event.Arena.Button.EventArena2");
            }
            else if (this.selectedDepartmentIndex == 2)
            {
                departmentName = localizationManager.GetText("Event.Arena.Button.EventArena3");
            }

            if (this.rankingDataList[this.selectedDepartmentIndex] == null)
            {
                this.processing.SetActive(true);
                var api = new Elsavio.Player.WebApiRequester();
                api.GetRankingSummary(this.departmentDataList[this.selectedDepartmentIndex].RankingID).Do(rankingData =>
                {
                    this.rankingDataList[this.selectedDepartmentIndex] = rankingData;
                    this.processing.SetActive(false);
                    this.arenaRankingPanel.SetRanking(rankingData, this.eventID, this.departmentList[this.selectedDepartmentIndex], departmentName);
                    this.arenaRankingPanel.OpenRanking();
                }).Subscribe();
            }
            else
            {
                this.arenaRankingPanel.SetRanking(this.rankingDataList[this.selectedDepartmentIndex], this.eventID, this.departmentList[this.selectedDepartmentIndex], departmentName);
                this.arenaRankingPanel.OpenRanking();
            }
        }

        /// <summary>
        /// The overlay is hidden whatever the result. Only an error-free response shows the
        /// received amount, adds it to the displayed event point total, zeroes both unreceived
        /// fields and disables the button.
        /// </summary>
        private void ReceiveEventPoint()
        {
            this.processing.SetActive(true);
            Elsavio.Event.ArenaEvent.WebApiRequester.ReceivePoint(this.eventID).Do(res =>
            {
                this.processing.SetActive(false);

                if (res.Error == null)
                {
                    this.eventArenaReceivePanel.OpenReceivePanel(res.ReceivedEventPoint);
                    txtEventPoint.text = txtEventPoint.text = string.Format("{0:#,0}\r", PlayerInfo.Instance.GetPlayerStatus().EventPoint + res.ReceivedEventPoint);
                    this.txtUnreceivedEventPoint.text = "0";
                    this.txtUnreceivedVipBonus.text = "0";
                    btnReceive.SetEnable(false);
                }

            }).Subscribe();
        }
    }
}
