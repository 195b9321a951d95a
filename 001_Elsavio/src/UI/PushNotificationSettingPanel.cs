/*
 * Edits push-notification settings as two toggle groups, targets and times. Opening shows the
 * panel with the processing overlay, fetches the current config, and ticks each toggle whose flag
 * value appears in it. Pressing decide turns the ticked toggles back into flag values, sends them,
 * and closes when the reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.PushNotification;

namespace Elsavio.UI
{
    /// <summary>
    /// プッシュ通知の設定。開くとサーバの設定をトグルに写し、決定でオンのものを送って閉じる。
    /// トグルの並びはフラグの値の順 (i 番目が値 i + 1)。
    /// </summary>
    public class PushNotificationSettingPanel : PlayerStatusChildPanel
    {
        [SerializeField] Toggle[] targetToggles;
        [SerializeField] Toggle[] timeToggles;
        [SerializeField] BtnCommon btnDecide;
        [SerializeField] GameObject processing;

        protected override void Start()
        {
            // Keeps the base close-button and back-key wiring.
            base.Start();
            btnDecide.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005));
            btnDecide.OnEnableClick.Subscribe(_ =>
            {
                processing.SetActive(true);
                PushNotification.WebApiRequester.Configure(_checked<TargetFlag>(targetToggles), _checked<TimeFlag>(timeToggles)).Subscribe(res =>
                {
                    processing.SetActive(false);
                    Close();
                }).AddTo(this);
            });
        }

        public void OpenPushNotificationSettingPanel()
        {
            processing.SetActive(true);
            // The panel opens before the reply arrives. The overlay stays on until the toggles
            // have been set from it.
            Open();
            PushNotification.WebApiRequester.GetConfig().Subscribe(res =>
            {
                _set(targetToggles, res.TargetFlags.Select(flag => (int)flag));
                _set(timeToggles, res.TimeFlags.Select(flag => (int)flag));
                processing.SetActive(false);
            }).AddTo(this);
        }

        /// <summary>
        /// Every toggle is set, so flags missing from the reply switch toggles off. For example,
        /// flags {1, 3} with three toggles give on, off, on. Flag values above the toggle count are
        /// ignored.
        /// </summary>
        private static void _set(Toggle[] toggles, IEnumerable<int> flags)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].isOn = flags.Contains(i + 1);
            }
        }

        private static IEnumerable<T> _checked<T>(Toggle[] toggles)
        {
            // Enum.ToObject makes a T from each integer, so toggles on at indexes 0 and 2 yield
            // values 1 and 3. The sequence is lazy and reads isOn when enumerated.
            return Enumerable.Range(0, toggles.Length).Where(i => toggles[i].isOn).Select(i => (T)Enum.ToObject(typeof(T), i + 1));
        }
    }
}
