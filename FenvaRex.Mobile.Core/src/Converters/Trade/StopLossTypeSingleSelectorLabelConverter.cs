/*
 * Gives the label for a stop loss type in a single-choice selector. Regular and guaranteed stops
 * each have their own localized text.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class StopLossTypeSingleSelectorLabelConverter : MvxValueConverter<StopLossType, String>, IInjector<ILocalizationProvider>
     {
         /// <summary>
         /// Set by Inject; the labels in Convert come from StaticLocalizedStrings.
         /// </summary>
         private ILocalizationProvider _localizationProvider;
 
         [MethodImpl(MethodImplOptions.NoInlining)]
         public void Inject(ILocalizationProvider service)
         {
             _localizationProvider = service;
         }
 
         [MethodImpl(MethodImplOptions.NoInlining)]
         public StopLossTypeSingleSelectorLabelConverter(
         )
         {
         }
 
         protected override String Convert(StopLossType value)
         {
             switch (value)
             {
                 // Regular stops use the plain stop label.
                 case StopLossType.Regular:
                     return StaticLocalizedStrings.StopLossTypeSingleSelectorLabelStop;
                 // Guaranteed stops use the separate GStop label.
                 case StopLossType.Guaranteed:
                     return StaticLocalizedStrings.StopLossTypeSingleSelectorLabelGStop;
                 // Any other StopLossType value yields an empty label.
                 default:
                     return String.Empty;
             }
         }
     }
}
