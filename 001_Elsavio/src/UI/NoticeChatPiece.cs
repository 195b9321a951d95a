using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// A new guild message shown briefly over the main screen.
    /// </summary>
    public class NoticeChatPiece : MonoBehaviour
    {
        [SerializeField]
        Text txtComment;

        public void SetComment(string message)
        {
            txtComment.text = message;
        }
    }
}
