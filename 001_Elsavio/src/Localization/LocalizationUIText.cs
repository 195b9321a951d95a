/*
 * Fills the attached Text component once, in Start, with the localized string looked up by the
 * serialized ID.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.Localization
{
    [RequireComponent(typeof(Text))]
    public class LocalizationUIText : MonoBehaviour
    {
        [SerializeField]
        private string _textID;

        private void Start()
        {
            Text textComponent = GetComponent<Text>();

            textComponent.text = GlobalContainer.LocalizationManager.GetText(_textID);
        }
    }
}
