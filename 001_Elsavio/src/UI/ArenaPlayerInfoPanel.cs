/*
 * Shows another player's arena record as a child modal on top of a history or ranking screen. Open
 * fills every field from one PlayerArena, fades in and raises BackButtonController's modal-child
 * flag. Close fades out and then clears isOpen and that flag. Because it uses the child channel,
 * one back press closes this panel and leaves the parent modal beneath it open.
 */
using Elsavio.Core.WebApi.Response.Arena;
using Elsavio.Core.WebApi.Response.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 履歴やランキングの上に開く、相手プレイヤーのアリーナ情報 (順位、最高順位、総合スコア、デッキ)。
    /// </summary>
    public class ArenaPlayerInfoPanel : MonoBehaviour
    {
        [SerializeField] Image imgPlayerIcon;
        [SerializeField] Text txtPlayerName;
        [SerializeField] Text txtPlayerLevel;
        [SerializeField] Text txtRanking;
        [SerializeField] Text txtHighestRanking;
        [SerializeField] Text txtTotalScore;
        [SerializeField] CharacterStatusIcon[] characterIconList;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] BtnCommon btnCloseOverlay;

        bool isOpen;

        void Start()
        {
            // The close button and the overlay share the same close action and sound.
            foreach (var btn in new[] { btnClose, btnCloseOverlay })
            {
                btn.OnEnableClick.Subscribe(_ => Close());
                btn.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            }
            BackButtonController.Instance.OnCloseModalChild.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void Open(PlayerArena data)
        {
            // The same deck array feeds both the total score and the icons, so a null deck gives a
            // score of 0 and no filled icons.
            var deck = data.DeckCharacters ?? new BattleCharacter[0];
            // アバター未設定 (0) はキャラクター 101 の絵にする。
            imgPlayerIcon.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(data.AvatarCharacterID < 1 ? 101 : data.AvatarCharacterID, "thumb_1");
            txtPlayerName.text = data.Name;
            txtPlayerLevel.text = data.Level.ToString();
            // A missing rank or a rank below 1 both show "-", while the best rank only needs to be
            // present.
            txtRanking.text = data.Rank.HasValue && data.Rank >= 1 ? data.Rank.ToString() : "-";
            txtHighestRanking.text = data.BestRank.HasValue ? data.BestRank.ToString() : "-";
            // "#,0" groups thousands, so a total of 12345 becomes "12,345" followed by a carriage
            // return.
            txtTotalScore.text = string.Format("{0:#,0}\r", ArenaBattleDeck.TotalScore(deck));
            ArenaBattleDeck.SetIcons(characterIconList, deck);
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalChildOpen(true);
        }

        public void Close()
        {
            // The child flag stays raised until the fade-out ends.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalChildOpen(false);
            });
        }
    }
}
