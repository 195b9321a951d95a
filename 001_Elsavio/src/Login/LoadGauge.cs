/*
 * Shows loading progress as a message chosen by a type's name, plus a slider and current and max
 * counts taken from a ProgressStatus. SwitchType and SetProgressStatus update separate widgets, so
 * they can be called in either order.
 */
using Elsavio.Localization;
using Elsavio.MonoBehaviours;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Elsavio.Login
{
    public class LoadGauge : Elsavio.MonoBehaviours.MonoBehaviour
    {
        private const string TEXT_KEY_FORMAT = "GlobalModal.LoadGauge.{0}.Message";

        [SerializeField]
        private Slider _slider;
        [SerializeField]
        private Text _messageText;
        [SerializeField]
        private Text _maxNumText;
        [SerializeField]
        private Text _currentNumText;

        ProgressStatus _progressStatus;

        public void SwitchType(Type type)
        {
            // A type named Foo yields the key GlobalModal.LoadGauge.Foo.Message.
            string textKeyType = String.Format(TEXT_KEY_FORMAT, type.Name);
            _messageText.text = GlobalContainer.LocalizationManager.GetText(textKeyType);
        }

        public void SetProgressStatus(ProgressStatus progressStatus)
        {
            _progressStatus = progressStatus;
            // The float casts keep the fraction: Current 3 with Max 4 gives 0.75.
            _slider.value = (float)progressStatus.Current / (float)progressStatus.Max;
            _maxNumText.text = progressStatus.Max.ToString();
            _currentNumText.text = progressStatus.Current.ToString();
        }
    }
}
