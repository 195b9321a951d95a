namespace Elsavio.BattleScene.MonoBehaviours
{
    /// <summary>
    /// バトル画面の UI 部品の基底 (表示の切り替えと親子付けは Elsavio.MonoBehaviours.MonoBehaviour のもの)。
    /// </summary>
    public class UIView : Elsavio.MonoBehaviours.MonoBehaviour
    {
    }
}
