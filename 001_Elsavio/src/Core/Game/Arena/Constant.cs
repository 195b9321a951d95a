/*
 * Byte constants: a base of 40 gems to reset the battle count and 10 to reset the cool time.
 */
namespace Elsavio.Core.Game.Arena
{
    /// <summary>
    /// アリーナの有償リセットの基本ジェム数。回数に応じた割増は RepeatablePaymentCalculator が掛ける。
    /// </summary>
    public class Constant
    {
        public const byte BASE_PAYMENT_GEM_TO_RESET_BATTLE_NUM = 40;
        public const byte BASE_PAYMENT_GEM_TO_RESET_COOL_TIME = 10;
    }
}
