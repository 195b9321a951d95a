/*
 * Training kinds stored as a byte, numbered 1 and 2.
 */
namespace Elsavio.Core.Game.Training
{
    /// <summary>
    /// 秘密特訓の種類。倒した数を競うものと、与えたダメージを競うもの。
    /// </summary>
    public enum TrainingType : byte
    {
        DefeatingNum = 1,
        Damage = 2,
    }
}
