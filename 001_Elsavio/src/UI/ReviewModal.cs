using Elsavio.Core.Game.Suggestion;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 勧め (レビュー依頼) のモーダル。承諾でストアの頁を開き、どちらを選んでもサーバに答えを送って消える。
    /// </summary>
    public class ReviewModal : MonoBehaviour
    {
        [SerializeField] Text txtMessage;
        [SerializeField] BtnCommon btnApprove;
        [SerializeField] BtnCommon btnReject;

        public void OpenModal(Core.WebApi.Response.Suggestion.Suggestion suggestion, SuggestionTrigger trigger)
        {
            txtMessage.text = GlobalContainer.LocalizationManager.GetText(suggestion.TextKey);
            btnApprove.OnEnableClick.First().Subscribe(_ =>
            {
                Application.OpenURL(suggestion.AndroidExternalUrl);
                Elsavio.Suggestion.WebApiRequester.Approve(suggestion.ID).Subscribe(__ => Destroy(gameObject));
            }).AddTo(this);
            btnReject.OnEnableClick.First().Subscribe(_ => Elsavio.Suggestion.WebApiRequester.Reject(suggestion.ID).Subscribe(__ => Destroy(gameObject))).AddTo(this);
            gameObject.SetActive(true);
        }
    }
}
