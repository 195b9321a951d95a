/*
 * Keeps one dictionary from text key to display text; SetDynamicTexts refills it from a
 * TextMaster, and GlobalContainer calls it after its master loads.
 */
using System.Collections.Generic;
using Elsavio.Master;
using Elsavio.WebApi;
using UniRx;

namespace Elsavio.Localization
{
    /// <summary>
    /// テキストキーから表示文言を引く。文言はテキストマスタの動的テキスト。見つからないキーはそのまま返す。
    /// </summary>
    public class LocalizationManager
    {
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public string GetText(string key)
        {
            string text;
            // A null key returns null without a lookup, since Dictionary throws on null keys; a
            // missing key such as "X" returns "X".
            return key != null && _texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// 読み込み済みのテキストマスタの文言に入れ替える。
        /// </summary>
        public void SetDynamicTexts(TextMaster textMaster)
        {
            // Clearing first drops keys absent from the new master; duplicate keys keep the last
            // text because the indexer overwrites.
            _texts.Clear();
            foreach (var dynamicText in textMaster.GetAllDynamicTexts())
            {
                _texts[dynamicText.Key] = dynamicText.Text;
            }
        }

        /// <summary>
        /// テキストマスタをサーバから取り直し、文言を入れ替える。
        /// </summary>
        public IObservable<LocalizationManager> ReloadDynamicText(IWebApiRequester webApiRequester)
        {
            return GlobalContainer.MasterManager.TextMaster.Reload(webApiRequester)
                .Do(SetDynamicTexts)
                .Select(_ => this);
        }
    }
}
