/*
 * Maintenance panel that, after the base texts are set, shows start and end times from the
 * handler's current parameters in local time; two public methods forward buttons to AbstractPanel
 * transitions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.GlobalModal
{
    /// <summary>
    /// メンテナンス。パラメータは開始時刻、終了時刻 (Unix 秒) と公式サイトの URL。
    /// </summary>
    public class MaintenancePanel : AbstractPanel
    {
        private const string TIME_FORMAT = "yyyy/MM/dd HH:mm";

        [SerializeField]
        private Text _openedAt;
        [SerializeField]
        private Text _closedAt;

        public override void SetTexts(string textKey)
        {
            base.SetTexts(textKey);
            var parameters = GlobalContainer.GlobalModalHandler.CurrentParameters;
            // Parameters are boxed objects, so these casts need uint values at index 0 and 1;
            // other types throw InvalidCastException.
            _openedAt.text = _toLocalTime((uint)parameters[0]);
            _closedAt.text = _toLocalTime((uint)parameters[1]);
        }

        private static string _toLocalTime(uint unixTime)
        {
            // Example: 86400 becomes 1970-01-02 00:00 UTC, then is shifted to the device's time
            // zone before formatting.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTime).ToLocalTime().ToString(TIME_FORMAT);
        }

        public void TransitToOfficialWeb()
        {
            _transitToOfficialWeb();
        }

        public void TransitToLoginScene()
        {
            _transitToLoginScene();
        }
    }
}
