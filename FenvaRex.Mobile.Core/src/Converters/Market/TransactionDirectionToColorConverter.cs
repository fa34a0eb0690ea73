/*
 * Converter that takes and returns FormattedText, with no members beyond the MvvmCross base.
 */
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Converters;


namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class TransactionDirectionToColorConverter : MvxValueConverter<FormattedText, FormattedText>
    {
    }
}
