/*
 * Each check is true while any added factor still sets that flag, so a transition stays blocked
 * until every factor setting it has been removed.
 */
using System.Collections.Generic;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// キャラクターの状態の移り変わりを止める要因の集まり: アクティブスキルを使う、前へ進む。
    /// </summary>
    public class StateTransitionBlocker
    {
        public struct Factor
        {
            public bool ActiveAction;
            public bool Proceed;
        }

        private readonly List<Factor> _factors = new List<Factor>();

        public void Add(Factor factor)
        {
            _factors.Add(factor);
        }

        public void Remove(Factor factor)
        {
            // Removes only the first factor that is equal field by field, so a factor added twice
            // must be removed twice.
            _factors.Remove(factor);
        }

        public bool IsActiveActionBlocked
        {
            get { return _factors.Exists(f => f.ActiveAction); }
        }

        public bool IsProceedBlocked
        {
            get { return _factors.Exists(f => f.Proceed); }
        }
    }
}
