using Elsavio.Core.Game.Suggestion;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// サジェスト (レビューのお願いなど) のモーダル。承認するとサーバに伝えてから端末に合う外部 URL を開き、
    /// 却下するとサーバに伝える。どちらでも閉じて消える (Resources から作られる)。
    /// </summary>
    public class ReviewModal : MonoBehaviour
    {
        [SerializeField] private Text txtMessage;
        [SerializeField] private BtnCommon btnApprove;
        [SerializeField] private BtnCommon btnReject;

        public void OpenModal(Core.WebApi.Response.Suggestion.Suggestion suggestion, SuggestionTrigger trigger)
        {
            txtMessage.text = GlobalContainer.LocalizationManager.GetText(suggestion.TextKey);
            btnApprove.OnEnableClick.Subscribe(_ => {
                Elsavio.Suggestion.WebApiRequester.Approve(suggestion.ID, trigger).Subscribe(__ => {
#if UNITY_IOS
                    Application.OpenURL(suggestion.IosExternalUrl);
#else
                    Application.OpenURL(suggestion.AndroidExternalUrl);
#endif
                });
                Close();
            });
            btnApprove.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
            btnReject.OnEnableClick.Subscribe(_ => {
                Elsavio.Suggestion.WebApiRequester.Reject(suggestion.ID, trigger).Subscribe(__ => { });
                Close();
            });
            btnReject.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            gameObject.SetActive(true);
            BackButtonController.Instance.IsModalOpen(true);
        }

        private void Close()
        {
            BackButtonController.Instance.IsModalOpen(false);
            Destroy(gameObject);
        }
    }
}
