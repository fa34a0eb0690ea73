/*
 * Subclass of FormattedTextConverter that adds nothing, so it styles text exactly as the base
 * does.
 */
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Models.FormattedText;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketNameFormattedTextConverter : FormattedTextConverter
    {
    }
}
