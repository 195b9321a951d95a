using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.UI
{
    /// <summary>
    /// The player's own chat line. The chat view mirrors it (x scale -1) to put it on the other
    /// side, so the texts are mirrored back; the line takes the width the view gives.
    /// </summary>
    public class MyChatPiece : MonoBehaviour
    {
        [SerializeField]
        Text txtTime;

        [SerializeField]
        Text txtDummyComment;

        [SerializeField]
        Text txtComment;

        public void SetComment(ChatMessage chatData, int width)
        {
            var time = Constant.UNIX_EPOCH.AddSeconds(chatData.CreatedAt).ToLocalTime();
            txtTime.text = time.Month + "/" + time.Day + " " + time.ToString("HH:mm");
            txtDummyComment.text = chatData.Message;
            txtComment.text = chatData.Message;

            var rect = (RectTransform)transform;
            rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
            foreach (var text in new[] { txtTime, txtComment })
            {
                text.transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }
}
