using Elsavio.MonoBehaviours;

namespace Elsavio.BattleScene.UI
{
    /// <summary>
    /// バトル結果の表示部品 (ResultMiscContainer, ResultRaidBossUIView)。デバッグ用の結果 UI の入れ物へ親付けできる。
    /// </summary>
    public interface IResultUIView : IMonoBehaviour
    {
    }
}
