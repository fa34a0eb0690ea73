/*
 * Edits HTML strings in place through ref parameters, changing later positions first so that
 * indices taken from the unedited text stay valid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Html;

namespace FenvaRex.Mobile.Core.Helpers
{
	public static partial class HtmlHelper
    {
		public static void RemoveRightAndAddLeftInnerTag(ref string html, HtmlTag tag)
		{
			var used = new List<InnerHtmlTag>();

			var innerTags = tag
				.GetInnerTags()
				.OrderBy(x => x.StartMatch.Index)
				.ThenByDescending(x => x.EndMatch.Index - x.StartMatch.Index)
				.Where(x => !used.Any(t => t.StartMatch.Index <= x.StartMatch.Index && t.EndMatch.Index >= x.EndMatch.Index));

			foreach(var x in innerTags)
			{
				used.Add(x);
			}

			for(int i = used.Count - 1; i >= 0; i--)
			{
				var x = used[i];
				// The closing tag goes together with the one character after it, and removing it
				// before inserting at the start keeps the end index valid, since the start lies
				// before it.
				html = html.Remove(x.EndMatch.Index, x.EndMatch.Length + 1);
				html = html.Insert(x.StartMatch.Index, x.StartMatch.Value.TrimStart() + "\n");
			}
		}

		public static void SurroundWithParagraphIfNeeded(ref string html)
		{
			var matches = Regex.Matches(html, TemplateTypesRegex);

			for(int i = matches.Count - 1; i >= 0; i--)
			{
				int startIndex = matches[i].Index;
				int stopIndex = startIndex + matches[i].Length;

				// Closing first keeps startIndex valid: a match "ab" at 0 becomes "ab</p>", then
				// "<p>ab</p>".
				html = html.Insert(stopIndex, "</p>");
				html = html.Insert(startIndex, "<p>");
			}
		}
    }
}
