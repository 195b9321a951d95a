/*
 * Gives the panel a public action that closes the modal with the external-store command, which
 * opens parameters[0].
 */
namespace Elsavio.GlobalModal
{
    public class InvalidAppVersionPanel : AbstractPanel
    {
        /// <summary>
        /// 外部ストアへ遷移する。
        /// </summary>
        public void TransitToExternalStore()
        {
            _transitToExternalStore();
        }
    }
}
