/*
 * BuildFrogView delivers its view through a UniRx observable, so callers must subscribe to receive
 * it.
 */
using UniRx;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 状態効果が使う見た目を用意し、使い終わったものを預かる。
    /// </summary>
    public interface IAttributeAssetFactory
    {
        IObservable<ICharacterView> BuildFrogView();
        void StockFrogView(ICharacterView view);
    }
}
