/*
 * Multiplies a fixed base payment by a coefficient chosen from the repeat count.
 */
namespace Elsavio.Core.Game.Player {

    public class RepeatablePaymentCalculator {

        private uint _basePaymentNum;

        public RepeatablePaymentCalculator(uint basePaymentNum) {
            this._basePaymentNum = basePaymentNum;
        }

        public uint GetPaymentNum(ushort repeatNum) {
            float paymentCoefficient = 1;

            // Tiers are 0–2 for ×1, 3–6 for ×1.5, 7–10 for ×2 and 11 and up for ×3. For example,
            // base 5 at repeat 4 gives 7.5, which the uint cast truncates to 7.
            if (repeatNum < 3) {
                paymentCoefficient = 1;
            } else if (repeatNum < 7) {
                paymentCoefficient = 1.5f;
            } else if (repeatNum < 11) {
                paymentCoefficient = 2;
            } else {
                paymentCoefficient = 3;
            }
              
            return (uint)((float)this._basePaymentNum * paymentCoefficient);
        }

    }

}
