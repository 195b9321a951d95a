/*
 * Lazily created singleton that survives scene loads and forwards sound requests to
 * GlobalContainer.SoundManager. It remembers only the current BGM ID, which PlayBGM checks before
 * replaying. LoadSetting reads three volumes from PlayerPrefs and applies them per sound type.
 */
using Elsavio.Core.Game.Sound;
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面から鳴らす音の窓口 (シーンをまたいで一つ)。再生は GlobalContainer.SoundManager が行う。
    /// BGM は同じものが鳴っていれば掛け直さず、ボイスは前のボイスを止めてから鳴らす。
    /// </summary>
    public class SoundController : MonoBehaviour
    {
        public static class SE_ID
        {
            /// <summary>
            /// SE_ID and SECode share some values: 2001001 is both ID_TAP_DEFAULT and SeTap3, and
            /// 2001003 is both ID_TAP_CLOSE_MODAL and SeClose. SECode must be cast to uint for
            /// PlaySE.
            /// </summary>
            public const uint ID_TAP_DEFAULT = 2001001;     // SE100_アイコン共通タップ
            public const uint ID_TAP_CLOSE_MODAL = 2001003; // 閉じる・キャンセル
            public const uint ID_TAP_MAIN_MENU = 2001006;   // メニュー
            public const uint ID_TAP_BUY = 2001008;         // 支払い
        }

        public enum SECode : uint
        {
            SeTap = 2001005,    // SE102_ボタン共通タップ
            SeTap3 = 2001001,   // SE100_アイコン共通タップ
            SeClose = 2001003,  // キャンセル
            SeClose4 = 2001004, // エラー
        }

        public enum BGMCode : uint
        {
            BgmGacha = 1001003,
        }

        // 音量設定の保存先 (PlayerPrefs、0〜1、既定 1)
        public const string BGM_VOLUME_KEY = "BGMVolume";
        public const string SE_VOLUME_KEY = "SEVolume";
        public const string VOICE_VOLUME_KEY = "VoiceVolume";

        private static SoundController _instance;
        private uint _currentBgmID;

        public static SoundController Instance
        {
            get
            {
                // Unity's overloaded null check also treats a destroyed instance as null, so a
                // fresh object is created in that case.
                if (_instance == null)
                {
                    var go = new GameObject("SoundController");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SoundController>();
                }
                return _instance;
            }
        }

        public void PlaySE(uint soundID)
        {
            // Play returns an observable, which is subscribed with an empty handler so its result
            // is ignored.
            GlobalContainer.SoundManager.Play(soundID, string.Empty).Subscribe(_ => { });
        }

        public void PlayBGM(uint soundID)
        {
            // Asking for the BGM that is already current does nothing, e.g. PlayBGM(1001003) twice
            // leaves the track running. StopBGM resets the ID to 0.
            if (_currentBgmID == soundID)
            {
                return;
            }
            // Stopping comes first because StopBGM sets _currentBgmID to 0, and the new ID is
            // recorded after it.
            StopBGM();
            _currentBgmID = soundID;
            GlobalContainer.SoundManager.Play(soundID, string.Empty).Subscribe(_ => { });
        }

        public void StopBGM()
        {
            _currentBgmID = 0;
            GlobalContainer.SoundManager.Stop(SoundType.Bgm);
        }

        public void PlayVoice(uint soundID)
        {
            GlobalContainer.SoundManager.Stop(SoundType.Voice);
            GlobalContainer.SoundManager.Play(soundID, string.Empty).Subscribe(_ => { });
        }

        /// <summary>
        /// 保存された音量を SoundManager に当てる。
        /// </summary>
        public void LoadSetting()
        {
            var soundManager = GlobalContainer.SoundManager;
            // A missing key gives 1, full volume.
            soundManager.SetVolume(SoundType.Bgm, PlayerPrefs.GetFloat(BGM_VOLUME_KEY, 1f));
            soundManager.SetVolume(SoundType.SE, PlayerPrefs.GetFloat(SE_VOLUME_KEY, 1f));
            soundManager.SetVolume(SoundType.Voice, PlayerPrefs.GetFloat(VOICE_VOLUME_KEY, 1f));
        }
    }
}
