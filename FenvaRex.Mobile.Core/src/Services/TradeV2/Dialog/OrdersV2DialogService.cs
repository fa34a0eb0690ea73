/*
 * Holds the services that dialogs about order results draw on: a main-thread dispatcher, a dialog
 * service, localization, a user repository, a decimal formatter and navigation. The class is
 * partial, and this part only takes the six services in its constructor and keeps each in a
 * readonly field. Because the fields are readonly, the set of services is fixed for the life of
 * the instance and is shared by the rest of the class.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using MvvmCross.Base;
using MvvmCross.Navigation;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Constants;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Dialog
{
    /// <summary>
    /// Shows dialogs about order results; the main-thread dispatcher is held for work that must run
    /// on the UI thread.
    /// </summary>
    public partial class OrdersV2DialogService : IOrdersV2DialogService
    {
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
        /// <summary>
        /// The dialog, localization and user services are set once in the constructor, like the
        /// other fields.
        /// </summary>
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Formats decimal values such as prices and quantities for dialog text.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        /// <summary>
        /// Navigation lets a dialog open related trade screens.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// No argument is checked, so a null service is stored as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersV2DialogService(
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IDialogService dialogService,
            ILocalizationProvider localizationProvider,
            IUserRepository userRepository,
            IFormattedDecimalFactory formattedDecimalFactory,
            IMvxNavigationService navigationService)
        {
            // The order of assignment does not matter, since no field is read while another is
            // being set.
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            _userRepository = userRepository;
            _formattedDecimalFactory = formattedDecimalFactory;
            _navigationService = navigationService;
        }
    }
}
