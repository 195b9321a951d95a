/*
 * Shows one stage's details as a modal: SetStageInfo stores the stage, fills the texts and tells
 * BackButtonController a modal is open, and CloseStageInfo undoes both. The isOpen flag lets the
 * shared back-button stream close this modal only while it is showing. StageData carries much more
 * than is shown; this class reads only the name, stamina, play count, rank and StageID.
 */
using Elsavio.Core.Game.Character;
using Elsavio.Core.Game.Story;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Possession;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// ストーリーのステージ詳細。名前、消費スタミナ、今日の挑戦回数、クリアランクを見せ、
    /// 出撃ボタンでそのステージの ID を OnEditCharacter に流す (編成へ)。背景のタップと戻るボタンで閉じる。
    /// </summary>
    public class StoryStageInfo : MonoBehaviour
    {
        public class StageData
        {
            public string Name;
            public int Stamina;
            public uint StageID;
            public uint EpisodeID;
            public bool IsOpen;
            public int StageIndex;
            public int Rank;
            public int PlayCount;
            public uint ResetNum;
            public StageType Type;
            public int MaxBattleCharacterNum;
            public uint[] RequireIDList;
            public CpuCharacter[] CPUList;
            public uint[] ForbiddenList;
            public CharacterTagSet TagFlags;
            public BattleCharacter[] EnemyList;
            public PossessionObject[] ItemList;
            public int ChapterIndex;
            public int EpisodeIndex;
            public int TotalEpisodeNo;
        }

        public Subject<uint> OnEditCharacter = new Subject<uint>();

        [SerializeField] Text txtStageName;
        [SerializeField] Text txtStamina;
        [SerializeField] Text txtPlayCount;
        [SerializeField] Text txtRank;
        [SerializeField] BtnCommon btnBattle;
        [SerializeField] BtnCommon overlay;

        StageData stageData;
        bool isOpen;

        void Awake()
        {
            // Reads stageData at click time, so SetStageInfo must have run before the button can
            // be pressed.
            btnBattle.OnEnableClick.Subscribe(_ => OnEditCharacter.OnNext(stageData.StageID)).AddTo(this);
            btnBattle.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005)).AddTo(this);
            overlay.OnEnableClick.Subscribe(_ => CloseStageInfo()).AddTo(this);
            overlay.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003)).AddTo(this);
            // The back-button event reaches every subscriber; the isOpen filter keeps a closed
            // info panel from reacting.
            BackButtonController.Instance.OnCloseModal.Where(_ => isOpen).Subscribe(_ => CloseStageInfo()).AddTo(this);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 戦闘から戻って開き直すとき (isReturn) はフェードせずに出す。
        /// </summary>
        public void SetStageInfo(StageData data, bool isReturn)
        {
            stageData = data;
            txtStageName.text = data.Name;
            txtStamina.text = data.Stamina.ToString();
            txtPlayCount.text = data.PlayCount.ToString();
            txtRank.text = data.Rank.ToString();
            // isOpen is set before activation and paired with IsModalOpen(true); CloseStageInfo
            // clears both, so each open should be matched by a close.
            isOpen = true;
            gameObject.SetActive(true);
            if (!isReturn)
            {
                TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            }
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseStageInfo()
        {
            // The overlay and the back button both end here, so the same reset runs however the
            // modal is dismissed.
            isOpen = false;
            gameObject.SetActive(false);
            BackButtonController.Instance.IsModalOpen(false);
        }
    }
}
