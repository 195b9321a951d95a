/*
 * Stores tutorial confirmations as a 32-bit mask in which flag value n maps to bit n-1, so value 1
 * is bit 0.
 */
using System;

namespace Elsavio.Core.Game.Player {

    public class TutorialFlagsHandler {

        private uint _flags;

        public TutorialFlagsHandler(uint flags) {
            this._flags = flags;
        }

        public bool HasAlreadyConfirmed(TutorialFlag tutorialFlag) {
            return ((this._flags & (uint)Math.Pow(2, ((byte)tutorialFlag) - 1)) != 0);
        }

        public bool Confirm(TutorialFlag tutorialFlag) {
            // The bit is read before it is set, so the result is true only on the first
            // confirmation. Setting a bit that is already set leaves the mask unchanged.
            bool isFirstConfirm = !this.HasAlreadyConfirmed(tutorialFlag);
            this._flags |= (uint)Math.Pow(2, ((byte)tutorialFlag) - 1);
            return isFirstConfirm;
        }

        public uint ToUInt32() {
            return this._flags;
        }
    }

}
