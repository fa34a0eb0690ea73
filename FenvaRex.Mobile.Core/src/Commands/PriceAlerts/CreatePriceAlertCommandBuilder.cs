/*
 * Creates a price alert from the alert details screen. Steps run in a fixed order: validate the
 * levels, build the alert with id 0 from the screen's fields, and save it. Then it asks for a
 * "created" push confirmation under the first trading account's user name, closes the screen,
 * shows a success snackbar and sends an analytics event. An exception at any step stops the ones
 * after it, so a failed validation, save or push leaves the screen open and nothing tracked. When
 * no trading account is found, only the push is skipped, with a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ConstantsAndEnums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    public partial class CreatePriceAlertCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPriceAlertDetailsViewModel>, ICreatePriceAlertCommandBuilder
    {
        /// <summary>
        /// The id handed to the factory for an alert that has not been stored yet.
        /// </summary>
        private const int UnspecifiedAlertId = 0;

        private readonly IPriceAlertsRepository _priceAlertsRepository;
        private readonly IPriceAlertFactory _priceAlertFactory;

        private readonly IBackNavigationService _backNavigationService;
        /// <summary>
        /// Built once in the constructor from the validator factory and reused for every execution
        /// of this builder.
        /// </summary>
        private readonly IValidator<IPriceAlertDetailsViewModel> _validator;
        private readonly IUserRepository _userRepository;
        private readonly IMvxNavigationService _navigationService;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Shared push channel for created alerts; the update command uses the same action type.
        /// </summary>
        private readonly PriceAlertNotificationConfirmationTriggerAction _priceAlertNotificationConfirmationTriggerAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CreatePriceAlertCommandBuilder(IPriceAlertsRepository priceAlertsRepository,
                                              IPriceAlertFactory priceAlertFactory,
                                              IPriceAlertValidatorFactory priceAlertValidatorFactory,
                                              IBackNavigationService backNavigationService,
                                              IUserRepository userRepository,
                                              IMvxNavigationService navigationService,
                                              IAnalyticsService analyticsService,
                                              PriceAlertNotificationConfirmationTriggerAction priceAlertNotificationConfirmationTriggerAction)
        {
            _priceAlertsRepository = priceAlertsRepository;
            _priceAlertFactory = priceAlertFactory;
            _backNavigationService = backNavigationService;
            _validator = priceAlertValidatorFactory.Create();
            _userRepository = userRepository;
            _navigationService = navigationService;
            _analyticsService = analyticsService;
            _priceAlertNotificationConfirmationTriggerAction = priceAlertNotificationConfirmationTriggerAction;
        }

        /// <summary>
        /// Intentionally left without work; the command reads the screen only through DataContext
        /// at execution time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IPriceAlertDetailsViewModel dataContext)
        {
        }

        /// <summary>
        /// The cancellation token reaches only the two repository calls; validation, push, close
        /// and tracking run without it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The minimum and maximum rule sets run (an alert with no level fails both); a failure
            // throws before anything is stored, so no alert is added and the screen stays open.
            await _validator.ValidateAndThrowAsync(DataContext, options => options.IncludeRuleSets(nameof(IPriceAlertDetailsViewModel.MinimumAlertValue), nameof(IPriceAlertDetailsViewModel.MaximumAlertValue)));

            // The trailing false is passed as-is to the factory for the new alert, with the expiry
            // picked on the screen (its date only when good till a date).
            var priceAlert = _priceAlertFactory.Build(UnspecifiedAlertId,
                                                      DataContext.MarketId,
                                                      DataContext.ProductOption,
                                                      DataContext.Name,
                                                      DataContext.MinimumAlertValue,
                                                      DataContext.MaximumAlertValue,
                                                      false,
                                                      DataContext.PriceAlertExpirationTypeOption?.ExpiryType ?? AlertExpiry.GTC,
                                                      DataContext.PriceAlertExpirationTypeOption?.ExpiryType == AlertExpiry.GTD ? DataContext.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc : null);

            // Stored before any push or navigation, so a later failure still leaves the new alert
            // saved.
            await _priceAlertsRepository.SavePriceAlert(priceAlert, cancellationToken);
            
            // The true argument is passed through as it stands; a null result is handled like an
            // empty set below.
            HashSet<ITradingAccount>? tradingAccounts = await _userRepository.GetTradingAccountsAsync(true, cancellationToken);

            if (tradingAccounts == null || !tradingAccounts.Any())
            {
                // The alert stays saved and the flow goes on to close the screen, show the
                // snackbar and track.
                Log.LogWarning("No trading accounts found, push notifications will not be sent");
            }
            else
            {
                // A HashSet has no defined order, so with several accounts the account whose name
                // is used is not fixed.
                ITradingAccount tradingAccount = tradingAccounts.First();
                var userName = tradingAccount.UserName;

                // The action name is the enum name lowercased, so ActionType.Created becomes
                // "created", and the shared model is flattened into a camel-case dictionary.
                var payload = priceAlert.ToMobileShared(ActionType.Created.ToString().ToLower())
                    .ToCamelCaseObjectDictionary();

                // Awaited, so a failure in the push request stops before the screen closes.
                await _priceAlertNotificationConfirmationTriggerAction.PlaceAction(userName, payload);
            }

            // Closing comes only after save and push have finished.
            await _navigationService.Close(DataContext);
            
            // Shown after the close, and only when every earlier step succeeded.
            ShowAlertCreatedSnackbarMessage();
            
            // Copies every field of the screen's product option into a new presentation object
            // used only by the analytics event.
            var productOption = new ProductOptionPO(
                DataContext.ProductOption.ProductId,
                DataContext.ProductOption.OptionId,
                DataContext.ProductOption.PriceDecimalPlaces,
                DataContext.ProductOption.MinQuantity,
                DataContext.ProductOption.MaxQuantity,
                DataContext.ProductOption.TickSize,
                DataContext.ProductOption.FinancingDailyLongPercentage,
                DataContext.ProductOption.FinancingDailyLongPoints,
                DataContext.ProductOption.FinancingDailyShortPercentage,
                DataContext.ProductOption.FinancingDailyShortPoints,
                DataContext.ProductOption.IsShortSell
            );
            
            // Built from the screen's values, not from the saved alert, and passed only to the
            // event below.
            var priceAlertItemPO = new PriceAlertItemPO(
                400,
                DataContext.MarketId,
                DataContext.Name,
                DataContext.MinimumAlertValue,
                DataContext.MaximumAlertValue,
                productOption
            );
            
            // Tracked last, so a tracking failure happens after the alert is saved and the screen
            // is closed.
            await _analyticsService.TrackAsync(new EventPriceAlertCreated(priceAlertItemPO));
        }

        /// <summary>
        /// The base's Finally hook is overridden to do nothing for this command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Finally()
        {
        }

        /// <summary>
        /// Skipped when there is no messenger; with no localization provider, the message is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAlertCreatedSnackbarMessage() =>
            Messenger?.RequestDisplayingSnackbar(this, new SnackbarPayload { Key = SnackbarTypes.ToastSuccess, Message = LocalizationProvider?["AlertPlaced"] });
    }
}
