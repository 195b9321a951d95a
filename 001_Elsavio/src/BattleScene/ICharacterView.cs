using UniRx;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// キャラクターの見た目。Stock で片付けられ、片付いたことを GetOnStockObservable が知らせる。
    /// </summary>
    public interface ICharacterView
    {
        bool SetActive(bool active);
        void Stock();
        IObservable<Unit> GetOnStockObservable();
    }
}
