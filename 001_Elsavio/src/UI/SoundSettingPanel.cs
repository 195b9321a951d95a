/*
 * Keeps three volume sliders, the SoundManager and PlayerPrefs in step: Start hooks each slider
 * once, opening copies the live volumes into the sliders, and closing writes PlayerPrefs to disk.
 */
using Elsavio.Core.Game.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 音量設定。スライダーの値をそのまま SoundManager に当て、PlayerPrefs (SoundController と同じキー) に置き、閉じるときに保存する。
    /// </summary>
    public class SoundSettingPanel : PlayerStatusChildPanel
    {
        [SerializeField] Slider sliderBgm;
        [SerializeField] Slider sliderSE;
        [SerializeField] Slider sliderVoice;

        protected override void Start()
        {
            base.Start();
            _bind(sliderBgm, SoundType.Bgm, SoundController.BGM_VOLUME_KEY);
            _bind(sliderSE, SoundType.SE, SoundController.SE_VOLUME_KEY);
            _bind(sliderVoice, SoundType.Voice, SoundController.VOICE_VOLUME_KEY);
        }

        public void OpenSoundSettingPanel()
        {
            var soundManager = GlobalContainer.SoundManager;
            // Setting a slider's value fires onValueChanged when the value differs, so opening can
            // write the same volume back to SoundManager and PlayerPrefs.
            sliderBgm.value = soundManager.GetVolume(SoundType.Bgm);
            sliderSE.value = soundManager.GetVolume(SoundType.SE);
            sliderVoice.value = soundManager.GetVolume(SoundType.Voice);
            Open();
        }

        protected override void Close()
        {
            PlayerPrefs.Save();
            base.Close();
        }

        private static void _bind(Slider slider, SoundType soundType, string key)
        {
            // Every change, whether from the user or from code, applies the volume at once and
            // stages it under the key; nothing reaches disk until Close calls Save.
            slider.onValueChanged.AddListener(volume =>
            {
                GlobalContainer.SoundManager.SetVolume(soundType, volume);
                PlayerPrefs.SetFloat(key, volume);
            });
        }
    }
}
