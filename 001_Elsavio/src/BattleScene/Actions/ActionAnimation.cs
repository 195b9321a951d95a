/*
 * Holds an action's animation name and trigger times as read-only properties; the array is kept as
 * the reference it was given.
 */
namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 行動のアニメーション: 名前と、行動が発動する時刻 (アニメーションの始まりからの秒、昇順)。
    /// </summary>
    public class ActionAnimation
    {
        public ActionAnimation(string name, float[] triggerTimes)
        {
            Name = name;
            TriggerTimes = triggerTimes;
        }

        public string Name { get; private set; }
        public float[] TriggerTimes { get; private set; }
    }
}
