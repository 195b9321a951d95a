using System.Collections.Generic;

namespace Elsavio.Localization
{
    /// <summary>
    /// テキストキーから表示文言を引く。見つからないキーはそのまま返す。
    /// </summary>
    public class LocalizationManager
    {
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public string GetText(string key)
        {
            string text;
            return key != null && _texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
