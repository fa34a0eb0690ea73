/*
 * Picks the localized title for the close button from its selection state. Titles are read
 * directly from StaticLocalizedStrings.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.CloseTrade;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Positions
{
	public class CloseButtonStateToTitleConverter : MvxValueConverter<CloseButtonState, String>, IInjector<ILocalizationProvider>
     {
         /// <summary>
         /// Set by Inject; the titles returned by Convert come from StaticLocalizedStrings.
         /// </summary>
         private ILocalizationProvider _localizationProvider;
 
         [MethodImpl(MethodImplOptions.NoInlining)]
         public void Inject(ILocalizationProvider service)
         {
             _localizationProvider = service;
         }
 
         [MethodImpl(MethodImplOptions.NoInlining)]
         public CloseButtonStateToTitleConverter(
         )
         {
         }
 
         protected override String Convert(CloseButtonState value)
         {
             switch (value)
             {
                 // A selected state shows the watchlist remove title.
                 case CloseButtonState.Selected:
                     return StaticLocalizedStrings.WatchlistRemoveButtonTitle;
                 // An unselected state shows the watchlist deselect-all title.
                 case CloseButtonState.Unselected:
                     return StaticLocalizedStrings.WatchlistDeselectAllButtonTitle;
                 // Any other value, including one outside the enum's named members, gives an empty
                 // title instead of throwing.
                 default:
                     return String.Empty;
             }
         }
     }
}
