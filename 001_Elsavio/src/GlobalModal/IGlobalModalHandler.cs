/*
 * Open takes a panel, a retry flag, a text key and parameters, and returns a stream of
 * GlobalModalEvent. Close takes such an event, and the Current properties report what is shown.
 */
using System;
using UniRx;

namespace Elsavio.GlobalModal
{
    public interface IGlobalModalHandler
    {
        GlobalModalPanel? CurrentPanel { get; }
        string CurrentTextKey { get; }
        object[] CurrentParameters { get; }

        IObservable<GlobalModalEvent> Open(GlobalModalPanel panel,
            bool canRetry, string messageTextKey, params object[] parameters);
        void Close(GlobalModalEvent globalModalEvent);
    }
}
