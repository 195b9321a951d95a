/*
 * One tappable panel in a training or trial list: SetPanel stores the data and fills the texts,
 * and each tap is routed by that stored data to either OnPanelClicked or OnNoChance, passing on
 * the value OnEnableClick gives.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 秘密特訓・試練の一覧の一枚 (id はパネルの番号)。名前、開く曜日、今日の残り挑戦回数を見せる。
    /// タップは OnPanelClicked に id を流すが、開いていて挑戦回数が上限に達している間 (再開時刻の前) は OnNoChance を流す。
    /// </summary>
    public class TrialTrainingPanel : BtnCommon
    {
        public class PanelData
        {
            public string Name;
            public bool IsOpen;
            public int BattleNum;
            public int MaxBattleNum;
            // 挑戦回数が戻る時刻 (UNIX 時刻、0 なら無し)。
            public uint ReopenedAt;
            public DayOfWeek[] OpenDayOfWeeks;
            public uint[] characterIDList;
            public float[] characterScaleList;
            public byte[] characterSkinLevelList;
            public Vector2[] characterPositionList;
        }

        public Subject<int> OnPanelClicked = new Subject<int>();
        public Subject<int> OnNoChance = new Subject<int>();

        [SerializeField] Text txtName;
        [SerializeField] Text txtOpenDays;
        [SerializeField] Text txtRemainNum;
        [SerializeField] GameObject closedCover;

        PanelData panelData;

        void Awake()
        {
            OnEnableClick.Subscribe(index =>
            {
                // No chance only when the panel is open, all tries are used and the reopen time is
                // unset or not yet reached: with 3 of 3 used and ReopenedAt 1000, a tap at 900
                // goes to OnNoChance and one at 1200 to OnPanelClicked; a closed panel always goes
                // to OnPanelClicked.
                var isNoChance = panelData.IsOpen && panelData.BattleNum >= panelData.MaxBattleNum
                    && (panelData.ReopenedAt == 0 || GlobalContainer.TimeHandler.UnixTime < panelData.ReopenedAt);
                if (isNoChance)
                {
                    OnNoChance.OnNext(index);
                }
                else
                {
                    OnPanelClicked.OnNext(index);
                }
            }).AddTo(this);
            OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001)).AddTo(this);
        }

        public void SetPanel(PanelData data)
        {
            var localization = GlobalContainer.LocalizationManager;
            panelData = data;
            txtName.text = localization.GetText(data.Name + ".Name");
            // A null day list yields an empty label; each day is looked up under "UI.Noun." plus
            // the enum name, such as UI.Noun.Monday.
            txtOpenDays.text = string.Join(" ", Array.ConvertAll(data.OpenDayOfWeeks ?? new DayOfWeek[0], day => localization.GetText("UI.Noun." + day)));
            // Floors at zero, so 5 used of 3 shows "0/3".
            txtRemainNum.text = Math.Max(0, data.MaxBattleNum - data.BattleNum) + "/" + data.MaxBattleNum;
            closedCover.SetActive(!data.IsOpen);
            gameObject.SetActive(true);
        }

        public void HidePanel()
        {
            gameObject.SetActive(false);
        }
    }
}
