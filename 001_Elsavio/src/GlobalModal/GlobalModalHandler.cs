/*
 * Shows one modal at a time. Open records which panel, text key and parameters to show, loads the
 * GlobalModal scene additively, and returns an observable that fires once with the command the
 * panel closed with. Close unloads the scene, clears the current panel and pushes the event. The
 * Do step attached in Open then changes scene, opens a URL or clears cached data before
 * subscribers see the event. GlobalModalController reads CurrentPanel and CurrentTextKey when the
 * scene starts.
 */
using UniRx;
using UnityEngine.SceneManagement;

namespace Elsavio.GlobalModal
{
    public class GlobalModalHandler : IGlobalModalHandler
    {
        private const string SCENE_NAME = "GlobalModal";
        private Subject<GlobalModalEvent> _onCloseSubject;

        public GlobalModalPanel? CurrentPanel { get; private set; }
        public string CurrentTextKey { get; private set; }
        public object[] CurrentParameters { get; private set; }

        public IObservable<GlobalModalEvent> Open(GlobalModalPanel panel, bool canRetry, string textKey, params object[] parameters)
        {
            // A second Open while a modal is showing is not queued: it emits Cancel at once and
            // completes, leaving the current modal untouched.
            if (CurrentPanel != null)
            {
                return Observable.Return(new GlobalModalEvent()
                {
                    Command = GlobalModalCommand.Cancel
                });
            }

            // These must be set before the scene load, because the scene's controller reads them
            // in Start.
            CurrentPanel = panel;
            CurrentTextKey = textKey;
            CurrentParameters = parameters;

            SceneManager.LoadSceneAsync(SCENE_NAME, LoadSceneMode.Additive);
            // A new subject for each Open ties that call to exactly one Close. Subject does not
            // replay, so the caller must subscribe before Close runs or the event and these side
            // effects are lost.
            _onCloseSubject = new Subject<GlobalModalEvent>();
            return _onCloseSubject.AsObservable()
                .Do(globalModalEvent =>
                {
                    // Retry and Cancel have no case here; they reach the subscriber with no side
                    // effect.
                    switch (globalModalEvent.Command)
                    {
                        case GlobalModalCommand.TransitToLoginScene:
                            SceneManager.LoadScene("Login");
                            break;
                        case GlobalModalCommand.TransitToCustomerSupportScene:
                            SceneManager.LoadScene("Contact");
                            break;
                        case GlobalModalCommand.TransitToExternalStore:
                            // The store URL is taken from the first parameter; with an empty
                            // params array this index fails.
                            UnityEngine.Application.OpenURL(parameters[0].ToString());
                            SceneManager.LoadScene("Login");
                            break;
                        case GlobalModalCommand.TransitToOfficialWebsite:
                            // Reads the third parameter, so the opener must supply at least three
                            // values for this command.
                            UnityEngine.Application.OpenURL(parameters[2].ToString());
                            SceneManager.LoadScene("Login");
                            break;
                        case GlobalModalCommand.ClearSession:
                            GlobalContainer.ClearSession();
                            SceneManager.LoadScene("Login");
                            break;
                        case GlobalModalCommand.ClearMaster:
                            GlobalContainer.ClearMaster();
                            SceneManager.LoadScene("Login");
                            break;
                        case GlobalModalCommand.ClearCache:
                            GlobalContainer.ClearCache();
                            SceneManager.LoadScene("Login");
                            break;
                    }
                });
        }

        /// <summary>
        /// Must only be called while a modal is open, because it uses the subject that Open
        /// created.
        /// </summary>
        public void Close(GlobalModalEvent globalModalEvent)
        {
            SceneManager.UnloadScene(SCENE_NAME);

            // The subject is detached and CurrentPanel cleared before OnNext. That way a
            // subscriber that reacts by calling Open again is accepted and gets a fresh subject
            // instead of a Cancel.
            var onCloseSubject = _onCloseSubject;
            _onCloseSubject = null;

            CurrentPanel = null;

            onCloseSubject.OnNext(globalModalEvent);
            onCloseSubject.OnCompleted();
        }
    }
}
