/*
 * Builds one regex character class that matches any single listed symbol, with Regex.Escape
 * applied to the symbols first.
 */
using System.Text.RegularExpressions;

namespace Elsavio.Core.Game.NgWord
{
	public class Constant
	{
		// 特定の記号を取り除くために使用する正規表現
		public static readonly string REMOVE_PATTERN = string.Format("[{0}]", Regex.Escape("　、。，．・：；？！゛゜´｀¨＾￣＿ヽヾゝゞ〃仝々〆‐／＼～∥｜…‥‘’“”（）〔〕［］｛｝〈〉《》「」『』【】＋－±×　÷＝≠＜＞≦≧∞∴♂♀°′″℃￥＄￠￡％＃＆＊＠§☆★◎◇◆■△▲▽▼※〒→←↑↓"));
	}
}
