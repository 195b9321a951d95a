/*
 * Commands a closed global modal returns: retry, cancel, one of four transitions, or one of three
 * clear levels.
 */
namespace Elsavio.GlobalModal
{
    /// <summary>
    /// パネルを閉じたときの指示。GlobalModalHandler が画面遷移を行い、Retry と Cancel は呼び出し元が扱う。
    /// </summary>
    public enum GlobalModalCommand
    {
        Retry,
        Cancel,
        TransitToLoginScene,
        TransitToCustomerSupportScene,
        TransitToExternalStore,
        TransitToOfficialWebsite,
        ClearSession,
        ClearMaster,
        ClearCache,
    }
}
