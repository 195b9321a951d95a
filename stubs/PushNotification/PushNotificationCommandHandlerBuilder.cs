// Stand-in for the maker's push library (Cysanor.Unity.PushNotification): the builder of the handlers for pushed commands, none registered.
namespace Cysanor.Unity.PushNotification
{
    /// <summary>
    /// 受け取った通知のコマンドを処理するハンドラの組み立て。CloudMessaging.Initialize に渡す。
    /// 呼び出し元はハンドラを登録しないので、組み立てるものは無い。
    /// </summary>
    public class PushNotificationCommandHandlerBuilder
    {
    }
}
