/*
 * Shows the outcome of a draw as one localized row per obtained possession, then lets the player
 * either repeat the summon or close. The summon type is stored when results are set and sent back
 * through OnGachaAgain. Closing re-enables the back button and raises OnEndGacha. Gold summons
 * show the list and buttons at once. Other summons first play the effect for EFFECT_TIME seconds,
 * and a tween then swaps the effect for the list and buttons.
 */
using Elsavio.Core.Game.Possession;
using Elsavio.Core.WebApi.Response.Gacha;
using Elsavio.Core.WebApi.Response.Possession;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 引いた結果の画面。引いたもの (キャラクター・アイテム) を一行ずつ並べ、同じ召喚をもう一度 (OnGachaAgain に
    /// GachaType の番号) か、閉じる (OnEndGacha) かを選ばせる。ゴールドの召喚はすぐ並べ、他は演出の後に並べる。
    /// もう一度引けるのは、引き直せる種類で、応答の入口がまだ引ける (CanLot か無料) ときだけ。
    /// </summary>
    public class GachaResult : MonoBehaviour
    {
        // キャラクターそのもの (PossessionCategory に名前のない 1 番)
        private const byte CATEGORY_CHARACTER = 1;
        /// <summary>
        /// Seconds the draw effect plays before the results and buttons appear for a non-gold
        /// summon.
        /// </summary>
        private const float EFFECT_TIME = 1.5f;

        [SerializeField] private GameObject effect;
        [SerializeField] private Transform itemWrapper;
        [SerializeField] private Text prefItem;
        [SerializeField] private GameObject buttonWrapper;
        [SerializeField] private BtnCommon btnAgain;
        [SerializeField] private BtnCommon btnClose;

        public Subject<int> OnGachaAgain = new Subject<int>();
        public Subject<bool> OnEndGacha = new Subject<bool>();

        private int gachaType;

        void Awake()
        {
            prefItem.gameObject.SetActive(false);
            // The screen is hidden first, then the stored type number is sent so the listener can
            // run the same summon again.
            btnAgain.OnEnableClick.Subscribe(_ => {
                gameObject.SetActive(false);
                OnGachaAgain.OnNext(gachaType);
            });
            btnAgain.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
            btnClose.OnEnableClick.Subscribe(_ => {
                gameObject.SetActive(false);
                // The back button is given back before listeners are told the gacha has ended.
                BackButtonController.Instance.IsEnable(true);
                OnEndGacha.OnNext(true);
            });
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
        }

        public void SetGachaResult(LotResponse result, bool isGoldGacha, GachaController.GachaType type)
        {
            gachaType = (int)type;
            foreach (Transform row in itemWrapper)
            {
                Destroy(row.gameObject);
            }
            foreach (var possession in result.LotPossessionObjects)
            {
                var row = Instantiate(prefItem, itemWrapper);
                // The count is added only above one: three of a drug reads "name x3", a single one
                // just the name.
                row.text = possession.Num > 1 ? _name(possession) + " x" + possession.Num : _name(possession);
                row.gameObject.SetActive(true);
            }
            // チュートリアル、初回限定、5 連の福袋はもう一度引けない (画面がその種類を引き直さない)。
            var entryPoint = result.GachaEntryPoint;
            var repeatable = type != GachaController.GachaType.Tutorial && type != GachaController.GachaType.FirstHeroMulti && type != GachaController.GachaType.LuckyBag3;
            // The again button needs all three conditions: a repeatable type, an entry point in
            // the response, and either a paid or a free lot still possible.
            btnAgain.gameObject.SetActive(repeatable && entryPoint != null && (entryPoint.CanLot || entryPoint.CanFreeLot));

            gameObject.SetActive(true);
            // For a gold summon the list and buttons show at once with no effect. Otherwise only
            // the effect shows until the tween below finishes.
            itemWrapper.gameObject.SetActive(isGoldGacha);
            buttonWrapper.SetActive(isGoldGacha);
            effect.SetActive(!isGoldGacha);
            if (!isGoldGacha)
            {
                TweenNull.Add(effect, EFFECT_TIME).Then(() => {
                    effect.SetActive(false);
                    itemWrapper.gameObject.SetActive(true);
                    buttonWrapper.SetActive(true);
                });
            }
        }

        /// <summary>
        /// Characters and drugs use their own master text key. A soul reads as its character's name
        /// followed by the soul noun. Any other category falls back to the generic item word.
        /// </summary>
        private static string _name(PossessionObject possession)
        {
            var masters = GlobalContainer.MasterManager;
            var text = GlobalContainer.LocalizationManager;
            switch ((PossessionCategory)possession.Category)
            {
                case (PossessionCategory)CATEGORY_CHARACTER:
                    return text.GetText(masters.CharacterMaster.Get(possession.ID).TextKey + ".Name");
                case PossessionCategory.Soul:
                    var character = masters.CharacterMaster.Get(masters.ItemMaster.GetSoul(possession.ID).CharacterID);
                    return text.GetText(character.TextKey + ".Name") + text.GetText("UI.Noun.Soul");
                case PossessionCategory.Drug:
                    return text.GetText(masters.ItemMaster.GetDrug(possession.ID).TextKey + ".Name");
                default:
                    return text.GetText("UI.Noun.Item");
            }
        }
    }
}
