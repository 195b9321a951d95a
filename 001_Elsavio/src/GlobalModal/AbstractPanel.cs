/*
 * Base class for the global-modal panels. On Awake a panel hides itself, and it fills its message
 * label from a localisation key built from its own runtime class name. Subclasses get one
 * protected helper per command; each helper closes the modal through GlobalModalHandler with a
 * GlobalModalEvent carrying that command. The handler then unloads the modal scene and acts on the
 * command.
 */
using Elsavio.MonoBehaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.GlobalModal
{
    public abstract class AbstractPanel : Elsavio.MonoBehaviours.MonoBehaviour, IPanel
    {
        /// <summary>
        /// The first argument is the concrete panel's type name and the second is the text key. For
        /// example, InvalidSessionPanel with key "Expired" becomes
        /// "GlobalModal.InvalidSessionPanel.Expired.Message".
        /// </summary>
        private const string MESSAGE_TEXT_KEY_FORMAT = "GlobalModal.{0}.{1}.Message";

        [SerializeField]
        private Text _message;

        /// <summary>
        /// Panels start hidden, and GlobalModalController's Start later turns on only the current
        /// one. This works because Unity runs Awake before Start.
        /// </summary>
        private void Awake()
        {
            base.Awake();
            SetActive(false);
        }

        /// <summary>
        /// テキストを設定する。
        /// </summary>
        public virtual void SetTexts(string textKey)
        {
            // GetType() returns the runtime subclass, so a subclass that adds nothing still reads
            // its own set of texts.
            _message.text = GlobalContainer.LocalizationManager.GetText(string.Format(MESSAGE_TEXT_KEY_FORMAT, GetType().Name, textKey));
        }

        /// <summary>
        /// リトライする。
        /// </summary>
        protected void _retry()
        {
            // Close clears the handler's current panel and passes this command to whoever
            // subscribed when the modal was opened. Retry has no special handling in the handler.
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.Retry
            });
        }

        /// <summary>
        /// キャンセルする。
        /// </summary>
        protected void _cancel()
        {
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.Cancel
            });
        }

        /// <summary>
        /// ログインシーンへ遷移する。
        /// </summary>
        protected void _transitToLoginScene()
        {
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.TransitToLoginScene
            });
        }

        /// <summary>
        /// お問い合わせシーンへ遷移する。
        /// </summary>
        protected void _transitToCustomerSupportScene()
        {
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.TransitToCustomerSupportScene
            });
        }

        /// <summary>
        /// 外部ストアへ遷移する。
        /// </summary>
        protected void _transitToExternalStore()
        {
            // For this command the handler opens parameters[0] as a URL, so the opener must have
            // passed at least one parameter.
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.TransitToExternalStore
            });
        }

        /// <summary>
        /// 公式Webへ遷移する。
        /// </summary>
        protected void _transitToOfficialWeb()
        {
            // For this command the handler reads parameters[2], so the opener must have passed at
            // least three parameters.
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.TransitToOfficialWebsite
            });
        }

        /// <summary>
        /// セッション情報を削除する。
        /// </summary>
        protected void _clearSession()
        {
            // The handler clears the session and then loads the Login scene.
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.ClearSession
            });
        }

        /// <summary>
        /// マスタデータのキャッシュを削除する。
        /// </summary>
        protected void _clearMaster()
        {
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.ClearMaster
            });
        }

        /// <summary>
        /// キャッシュを全て削除する。
        /// </summary>
        protected void _clearCache()
        {
            GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent()
            {
                Command = GlobalModalCommand.ClearCache
            });
        }
    }
}
