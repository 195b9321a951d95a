/*
 * Shows the arena defence deck and lets the player change it. The edit button emits OnOpenEdit and
 * opens the shared character selection panel with the current deck IDs. When that panel emits a
 * non-null list, the chosen characters are sent through the arena repository. The server's
 * returned arena is then drawn with SetBattleDeck, and only after that is the panel closed.
 * SetIcons and TotalScore are static, so other screens can draw any BattleCharacter array the same
 * way. The deck IDs kept here are rebuilt from each server response, never edited locally.
 */
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response.Arena;
using Elsavio.Core.WebApi.Response.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// アリーナの防衛デッキ。編集ボタンで出撃キャラ選択をデッキ編集として開き、決めたキャラクターを
    /// Arena/ChangeDeck に送って、サーバが返したデッキでアイコンと総合スコアを描き直す。
    /// </summary>
    public class ArenaBattleDeck : MonoBehaviour
    {
        [SerializeField] CharacterStatusIcon[] battleCharacterList;
        [SerializeField] Text txtTotalScore;
        [SerializeField] BtnCommon btnBattleCharacterEdit;

        /// <summary>
        /// Emits true each time the edit panel is opened, for listeners outside this component.
        /// </summary>
        public Subject<bool> OnOpenEdit = new Subject<bool>();

        /// <summary>
        /// Character IDs of the deck shown, passed to the selection panel. It is empty until
        /// SetBattleDeck runs.
        /// </summary>
        uint[] battleCharacterIdList = new uint[0];

        void Start()
        {
            btnBattleCharacterEdit.OnEnableClick.Subscribe(_ =>
            {
                OnOpenEdit.OnNext(true);
                // Opens the panel pre-filled with the current deck IDs.
                BattleCharacterSelect.Instance.OpenPanel(true, battleCharacterIdList, null, null, null, null, 5);
            });
            btnBattleCharacterEdit.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SEId.SE_2001001));

            // A null list is ignored. The panel closes only after the server accepts the change,
            // so a failed request leaves it open.
            BattleCharacterSelect.Instance.OnSetEventDeck.Where(list => list != null).Subscribe(list =>
            {
                // Converts the selected list into player character IDs before sending it.
                GlobalContainer.RepositoryManager.PlayerArenaRepository.ChangeDeck(BattleCharacterSelect.Instance.GetPlayerCharacterId(list))
                    .Subscribe(res =>
                    {
                        SetBattleDeck(res.PlayerArena);
                        BattleCharacterSelect.Instance.ClosePanel(true);
                    });
            }).AddTo(this);
        }

        public void SetBattleDeck(PlayerArena data)
        {
            // A null deck is treated as empty, which hides every icon and gives a score of 0.
            var deck = data.DeckCharacters ?? new BattleCharacter[0];
            battleCharacterIdList = new uint[deck.Length];
            for (int i = 0; i < deck.Length; i++)
            {
                battleCharacterIdList[i] = deck[i].CharacterID;
            }
            SetIcons(battleCharacterList, deck);
            // The format "#,0" adds group separators, so 12345 shows as 12,345 in a culture that
            // uses commas. A carriage return follows the number.
            txtTotalScore.text = string.Format("{0:#,0}\r", TotalScore(deck));
        }

        /// <summary>
        /// デッキのキャラクターを前からアイコンに並べ、余ったアイコンは隠す。
        /// </summary>
        public static void SetIcons(CharacterStatusIcon[] icons, BattleCharacter[] deck)
        {
            // For example, five icons and a three-character deck fill icons 0 to 2 and hide icons
            // 3 and 4. A deck longer than the icons is cut off.
            for (int i = 0; i < icons.Length; i++)
            {
                if (i < deck.Length)
                {
                    var c = deck[i];
                    // The master entry supplies the tag flags the icon needs, which the deck entry
                    // does not carry.
                    var master = GlobalContainer.MasterManager.CharacterMaster.Get(c.CharacterID);
                    icons[i].SetInfo(new CharacterStatusIcon.CharacterData { CharacterID = c.CharacterID, Level = c.Level, EvolutionLevel = c.EvolutionLevel, PromotionLevel = c.PromotionLevel, IsDeca = new CharacterTagSet(master.TagFlags).IsDeca });
                }
                icons[i].gameObject.SetActive(i < deck.Length);
            }
        }

        /// <summary>
        /// 総合スコア: 各キャラクターの戦力を整数に切り捨てて足す。
        /// </summary>
        public static int TotalScore(BattleCharacter[] deck)
        {
            int total = 0;
            foreach (var c in deck)
            {
                // Each score is truncated before adding. For example, 1234.9 and 100.6 give 1234 +
                // 100 = 1334.
                total += (int)new Elsavio.Game.CharacterStatus(c, GlobalContainer.MasterManager.CharacterMaster.Get(c.CharacterID)).Score;
            }
            return total;
        }
    }
}
