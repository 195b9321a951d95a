/*
 * Shows one arena opponent candidate as a fading modal and turns a fight tap into that candidate's
 * number on OnSelectBattle. OpenArenaInfo fills the texts and deck icons, stores the candidate
 * number in the fight button's id, sets isOpen and raises BackButtonController's modal flag.
 * CloseArenaInfo undoes these steps after the fade-out. The overlay tap and the device back button
 * both close it, and the back handler acts only while isOpen is set, because BackButtonController
 * sends its close signal to every subscriber.
 */
using Elsavio.Core.WebApi.Response.Arena;
using Elsavio.Core.WebApi.Response.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 対戦相手候補の詳細 (名前、レベル、順位、デッキ) と戦うボタン。戦うと候補番号を OnSelectBattle に出す。
    /// </summary>
    public class ArenaInfo : MonoBehaviour
    {
        [SerializeField] CharacterStatusIcon[] characterList;
        [SerializeField] Text txtBattlePlayerName;
        [SerializeField] Text txtBattlePlayerLevel;
        [SerializeField] Text txtBattlePlayerRank;
        [SerializeField] BtnCommon overlay;
        [SerializeField] BtnCommon btnFight;

        public Subject<int> OnSelectBattle = new Subject<int>();

        bool isOpen;

        void Start()
        {
            // OnSelectBattle carries the int this button emits; OpenArenaInfo writes the candidate
            // number into btnFight.id each time the modal opens.
            btnFight.OnEnableClick.Subscribe(id => OnSelectBattle.OnNext(id));
            btnFight.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005));
            overlay.OnEnableClick.Subscribe(_ => CloseArenaInfo());
            overlay.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                CloseArenaInfo();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void OpenArenaInfo(PlayerArena data)
        {
            // A candidate with no number is sent as 0.
            btnFight.id = data.OpponentCandidateNo ?? 0;
            txtBattlePlayerName.text = data.Name;
            txtBattlePlayerLevel.text = data.Level.ToString();
            txtBattlePlayerRank.text = data.Rank.HasValue ? data.Rank.ToString() : "-";
            // A null deck becomes an empty array, so SetIcons is never given null.
            ArenaBattleDeck.SetIcons(characterList, data.DeckCharacters ?? new BattleCharacter[0]);
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseArenaInfo()
        {
            // isOpen and the modal flag are cleared only after the fade-out ends, so a back press
            // during the fade still finds this modal open.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
