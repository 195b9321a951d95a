/*
 * Records view state that other code reads back (animation name, transparency) and writes HP text,
 * skeleton skin and sorting order onto components of the same GameObject.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.BattleScene.MonoBehaviours
{
    /// <summary>
    /// 場のキャラクターの見た目: 今のアニメーションの名前、HP の表示、透明かどうか。
    /// </summary>
    public class CharacterView : Elsavio.MonoBehaviours.MonoBehaviour, ICharacterView
    {
        [SerializeField] private Text _hpText;

        private readonly Subject<Unit> _onStock = new Subject<Unit>();

        public string AnimationName { get; private set; }
        public bool IsTransparent { get; private set; }

        public void Play(string animationName)
        {
            AnimationName = animationName;
        }

        public void SetHP(int current, int max)
        {
            // Shows, for example, current 30 and max 120 as "30/120".
            _hpText.text = current + "/" + max;
        }

        public void SetTransparent(bool isTransparent)
        {
            IsTransparent = isTransparent;
        }

        public void Stock()
        {
            // The view is hidden before subscribers are told, so any handler of the stock
            // notification already sees it inactive.
            SetActive(false);
            _onStock.OnNext(Unit.Default);
        }

        public IObservable<Unit> GetOnStockObservable()
        {
            return _onStock;
        }

        // 見た目の切り替え (キャラクターの大きさ確認ツールが使う)。進化段階 n のスキンは "stepn"。
        public void SetSkin(byte evolutionLevel)
        {
            // Evolution level 2 selects the skin named "step2".
            SetSkinName("step" + evolutionLevel);
        }

        public void SetSkinName(string skinName)
        {
            GetComponent<SkeletonAnimation>().skeleton.SetSkin(skinName);
        }

        public void SetOrderInLayer(int order)
        {
            // Higher sortingOrder values draw in front within the same sorting layer.
            GetComponent<MeshRenderer>().sortingOrder = order;
        }
    }
}
