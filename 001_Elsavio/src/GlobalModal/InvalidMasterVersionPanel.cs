/*
 * Gives the panel a public action that closes the modal with ClearMaster; the handler then loads
 * the Login scene.
 */
namespace Elsavio.GlobalModal
{
    public class InvalidMasterVersionPanel : AbstractPanel
    {
        /// <summary>
        /// マスタデータのキャッシュを削除する。
        /// </summary>
        public void ClearMaster()
        {
            _clearMaster();
        }
    }
}
