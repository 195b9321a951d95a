/*
 * Shows a one-time explanation and, after its first close click, posts the flag to the server;
 * only when the reply arrives are the local status flags updated, the tutorial marker cleared and
 * the object destroyed.
 */
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response.Players;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 一度きりの説明 (初回アクセスなど)。閉じるとサーバにその説明を見たことを送り、手元のステータスの
    /// フラグも立てる。
    /// </summary>
    public class TutorialController : MonoBehaviour
    {
        [SerializeField] Text txtMessage;
        [SerializeField] BtnCommon btnClose;

        class TutorialFlagRequest { public TutorialFlag TutorialFlag { get; set; } }

        public void StartFlagTutorial(TutorialFlag flag)
        {
            // Stays true from opening until the server reply is handled.
            PlayerInfo.Instance.isOpenTutorial = true;
            txtMessage.text = GlobalContainer.LocalizationManager.GetText("Tutorial.Flag." + flag);
            gameObject.SetActive(true);
            // First() lets only one click send the request, so repeated taps do not post twice.
            btnClose.OnEnableClick.First().Subscribe(_ =>
            {
                GlobalContainer.WebApiRequester.Post<TutorialFlagRequest, ConfirmTutorialResponse>("Player/ConfirmTutorialFlag", new TutorialFlagRequest { TutorialFlag = flag })
                    .Subscribe(res =>
                    {
                        var status = PlayerInfo.Instance.GetPlayerStatus();
                        // Confirm adds this flag to the existing ones, and the combined value is
                        // written back to the status.
                        var flags = new TutorialFlagsHandler(status.TutorialFlags);
                        flags.Confirm(flag);
                        status.TutorialFlags = flags.ToUInt32();
                        PlayerInfo.Instance.isOpenTutorial = false;
                        Destroy(gameObject);
                    });
            }).AddTo(this);
        }
    }
}
