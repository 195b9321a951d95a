using Elsavio.BattleScene.UI;

namespace Elsavio.BattleScene.MonoBehaviours
{
    /// <summary>
    /// バトル画面の UI 部品の基底 (表示の切り替えと親子付けは Elsavio.MonoBehaviours.MonoBehaviour のもの)。
    /// 結果の表示部品もこれを継ぐので、IResultUIView として扱える。
    /// </summary>
    public class UIView : Elsavio.MonoBehaviours.MonoBehaviour, IResultUIView
    {
    }
}
