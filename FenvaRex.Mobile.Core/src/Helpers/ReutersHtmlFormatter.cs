using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Helpers
{
	public static class ReutersHtmlFormatter
    {
		/// <summary>
		/// Needed to know where sections end and other related markup.
		/// </summary>
		public const string SectionSeparatorRegex = @"\.{30,90}";

		public const string NewLine = "\n";

		/// <summary>
		/// A story reference body is exactly 35 characters; a link body is at most 256.
		/// </summary>
		public const string StoryRefRegex = "<Origin Href=\"StoryRef\">.{35}</Origin>";
		public const string LinkRefRegex = "<Origin Href=\"Link\">.{0,256}</Origin>";

		/// <summary>
		/// Lazy match, so the pattern stops at the first closing quote and bracket.
		/// </summary>
		public const string OriginOpenTag = "<Origin Href=\".*?\">";
		public const string OriginCloseTag = "</Origin>";
    }
}
