/*
 * Chooses the close menu title from the user's role flags. With no roles it shows the plain close
 * title. With roles, it shows either the close-positions title or the close-all-open-positions
 * title, depending on IsSpreadbetUk, IsActiveTrader and IsOtcCfdAvailableInChildAccounts.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants.Spotlight;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Shared.Abstractions.Providers;
using MvvmCross.Converters;
using Spotlight.Events;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Positions
{
	public class UserRoleToCloseMenuLabelConverter : MvxValueConverter<IUserRoles, String>, IInjector<ILocalizationProvider>
     {
         private ILocalizationProvider _localizationProvider;
 
         [MethodImpl(MethodImplOptions.NoInlining)]
         public void Inject(ILocalizationProvider service)
         {
             _localizationProvider = service;
         }
 
         [MethodImpl(MethodImplOptions.NoInlining)]
         public UserRoleToCloseMenuLabelConverter(
         )
         {
         }
 
         protected override String Convert(IUserRoles userRoles)
         {
             // With no roles available yet, it falls back to the generic close title.
             if (userRoles == null)
             {
                 return StaticLocalizedStrings.TradeCloseMenuTitleClose;
             }
 
             // Users with IsSpreadbetUk or IsActiveTrader set get a title that depends on
             // child-account availability.
             if (userRoles.IsSpreadbetUk || userRoles.IsActiveTrader)
             {
                 // With IsActiveTrader true and IsOtcCfdAvailableInChildAccounts false, the result
                 // is the close-positions title. With both flags true, it is the
                 // close-all-open-positions title.
                 return userRoles.IsOtcCfdAvailableInChildAccounts
                            ? StaticLocalizedStrings.TradeCloseMenuTitleCloseAllOpenPositions
                            : StaticLocalizedStrings.TradeCloseMenuTitleClosePositions;
             }
             else
             {
                 // This matches the child-account case above, so only flagged users without that
                 // availability see the close-positions title.
                 return StaticLocalizedStrings.TradeCloseMenuTitleCloseAllOpenPositions;
             }
         }
     }
}
