/*
 * Gives the panel a public action that closes the modal with ClearSession, which then reloads
 * Login.
 */
namespace Elsavio.GlobalModal
{
    public class InvalidSessionPanel : AbstractPanel
    {
        /// <summary>
        /// セッションを削除する。
        /// </summary>
        public void ClearSession()
        {
            _clearSession();
        }
    }
}
