/*
 * Extension checks on a FormattedText: whether exactly one styled run carries content and there is
 * no superscript, and whether a common font name or a nonzero common font size is set.
 */
using FenvaRex.Mobile.Core.Models.FormattedText;
using System.Linq;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class FormattedTextExtensions
    {
        public static bool OnlySingleStyledTextHasContent(this FormattedText text)
        {
            if (text is null || text.HasSuperscript)
            {
                return false;
            }

            // With zero or several runs, exactly one of them must have content, while a single run
            // passes even when it is empty.
            if (text.StyledTexts.Count != 1)
            {
                return text.StyledTexts.Count(s => s.HasContent) == 1;
            }

            return true;
        }

        public static bool HasCommonFont(this FormattedText text)
        {
            return !text.CommonFont.IsNullOrEmpty();
        }

        public static bool HasCommonFontSize(this FormattedText text)
        {
            return text.CommonFontSize != null && text.CommonFontSize != default(int);
        }
    }
}
