namespace Cysanor.Unity.PushNotification
{
    /// <summary>
    /// 受け取った通知のコマンドを処理するハンドラの組み立て。CloudMessaging.Initialize に渡す。
    /// このゲームは通知にコマンドを載せないので、組み立てるハンドラは無い。
    /// </summary>
    public class PushNotificationCommandHandlerBuilder
    {
    }
}
