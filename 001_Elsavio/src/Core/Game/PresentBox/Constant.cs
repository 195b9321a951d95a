/*
 * Fixed present box limits: a keeping span and a receive count.
 */
using System;

namespace Elsavio.Core.Game.PresentBox {

    public class Constant {

        public static readonly TimeSpan MAX_PRESENT_BOX_KEEPING_SPAN = TimeSpan.FromDays(30);

        public static readonly byte MAX_PRESENT_BOX_RECEIVE = 20;

    }

}
