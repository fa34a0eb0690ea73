/*
 * Maps a promo section to a margin. FenvaRex and Gain give 40 and ObsaToOne gives 16. Any other
 * value throws, so new sections must be added here.
 */
using System.Globalization;
using MvvmCross.Converters;
using SOLRIRO.FenvaRex.Common.Exceptions;
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;

namespace FenvaRex.Mobile.Core.Converters.PromoScreen;

public class PromoScreenSectionToMarginConverter : MvxValueConverter<PromoScreenSection, float>
{
    protected override float Convert(PromoScreenSection value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            PromoScreenSection.FenvaRex or PromoScreenSection.Gain => 40,
            PromoScreenSection.ObsaToOne => 16,
            _ => throw CiException<ArgumentException>.Create(nameof(value), $"{value} is not supported for {nameof(PromoScreenSectionToMarginConverter)}")
        };
    }
}
