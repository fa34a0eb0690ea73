/*
 * Maps each promo screen section to the drawable resource shown beside it. Three sections are
 * mapped, and any other value throws.
 */
using System;
using System.Globalization;
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using MvvmCross.Converters;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Droid.Converters.GetShareDealingAccount
{
    public class PromoScreenSectionToDrawableIdConverter : MvxValueConverter<PromoScreenSection, int>
    {
        protected override int Convert(PromoScreenSection value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case PromoScreenSection.Record:
                    return Resource.Drawable.flower_check;
                case PromoScreenSection.Whatever:
                    return Resource.Drawable.thumbs_up_yellow;
                case PromoScreenSection.Excited:
                    return Resource.Drawable.trophy_yellow;
            }

            // Reached by any section without a case above, including undefined values cast from
            // numbers. Adding a section to the enum therefore needs a new case here. The thrown
            // exception names the value.
            throw CiException<ArgumentException>.Create(nameof(value), $"{value} is not supported for {nameof(PromoScreenSectionToDrawableIdConverter)}");
        }
    }
}
