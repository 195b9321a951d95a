/*
 * Shows the terms-of-use panel through the base panel's Open.
 */
namespace Elsavio.UI
{
    /// <summary>
    /// 利用規約の表示 (文面はパネルが持つ)。
    /// </summary>
    public class AgreementPanel : PlayerStatusChildPanel
    {
        public void OpenAgreementPanel()
        {
            Open();
        }
    }
}
