/*
 * The alert is looked up by the screen's Id, and only its bounds and expiry are changed; other
 * stored fields stay as loaded. Both bounds go through the decimal factory's truncation with the
 * decimal places from PricePrecisionAppropriateForPriceAlerts before saving. When no stored alert
 * has that id, nothing is saved or pushed, yet the screen still closes and the success snackbar
 * still shows. A validation failure throws before any lookup, leaving the screen open.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ConstantsAndEnums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    /// <summary>
    /// Validates the edited bounds, saves them and the expiry on the stored alert, asks for a push confirmation,
    /// then closes the screen.
    /// </summary>
    public class UpdatePriceAlertCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPriceAlertDetailsViewModel>, IUpdatePriceAlertCommandBuilder
    {
        private readonly IPriceAlertsRepository _priceAlertsRepository;
        /// <summary>
        /// Used only to cut both bounds to the price-alert precision before saving.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IMvxNavigationService _navigationService;
        private readonly PriceAlertNotificationConfirmationTriggerAction _priceAlertNotificationConfirmationTriggerAction;
        /// <summary>
        /// Built once from the validator factory in the constructor and reused on every execution.
        /// </summary>
        private readonly IValidator<IPriceAlertDetailsViewModel> _validator;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdatePriceAlertCommandBuilder(IPriceAlertsRepository priceAlertsRepository,
                                              IFormattedDecimalFactory formattedDecimalFactory,
                                              IPriceAlertValidatorFactory priceAlertValidatorFactory,
                                              IMvxNavigationService navigationService,
                                              PriceAlertNotificationConfirmationTriggerAction priceAlertNotificationConfirmationTriggerAction,
                                              IUserRepository userRepository)
        {
            _userRepository = userRepository;
            _priceAlertsRepository = priceAlertsRepository;
            _formattedDecimalFactory = formattedDecimalFactory;
            _navigationService = navigationService;
            _priceAlertNotificationConfirmationTriggerAction = priceAlertNotificationConfirmationTriggerAction;

            // The same validator factory as the create command, so both apply the same bound
            // rules.
            _validator = priceAlertValidatorFactory.Create();
        }

        /// <summary>
        /// Left empty; the screen is read only through DataContext when the command runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IPriceAlertDetailsViewModel dataContext)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Runs the minimum and maximum rule sets as on create; it throws before the repository
            // is read.
            await _validator.ValidateAndThrowAsync(DataContext, options => options.IncludeRuleSets(nameof(IPriceAlertDetailsViewModel.MinimumAlertValue), nameof(IPriceAlertDetailsViewModel.MaximumAlertValue)));

            // A missing alert yields null and skips the save and push below.
            var priceAlert = await _priceAlertsRepository.GetByIdOrDefaultAsync(DataContext.Id, cancellationToken);

            if (priceAlert != null)
            {
                // The bounds are taken from the screen, not from the stored alert, and truncated
                // to the shared precision.
                priceAlert.MinimumAlertValue = _formattedDecimalFactory.BuildTruncated(DataContext.MinimumAlertValue, (int)PricePrecisionAppropriateForPriceAlerts.DecimalPlaces);

                priceAlert.MaximumAlertValue = _formattedDecimalFactory.BuildTruncated(DataContext.MaximumAlertValue, (int)PricePrecisionAppropriateForPriceAlerts.DecimalPlaces);

                // The expiry picked on the screen, its date only when good till a date.
                priceAlert.Expiry = DataContext.PriceAlertExpirationTypeOption.ExpiryType;
                // Compares with the expiry just assigned: with GTD it takes the screen's date, and
                // any other type clears the date to null, dropping one stored earlier.
                priceAlert.ExpiryDate = priceAlert.Expiry == AlertExpiry.GTD ? DataContext.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc : null;

                // Saved before the push request, so a failed push leaves the new bounds and expiry stored.
                await _priceAlertsRepository.SavePriceAlertAsync(priceAlert, cancellationToken);

                // Built from the saved alert, so the push carries the truncated bounds;
                // ActionType.Updated lowercases to "updated".
                var payload = priceAlert.ToMobileShared(ActionType.Updated.ToString().ToLower())
                    .ToCamelCaseObjectDictionary();

                // The user name is the first trading account's, as on create.
                var tradingAccounts = await _userRepository.GetTradingAccountsAsync(true, cancellationToken);
                // If the accounts are null or empty, the user name is null and is still passed to
                // the push action, where create would skip it.
                string username = tradingAccounts?.FirstOrDefault()?.UserName;
                // Awaited, so a push failure stops before the screen closes, though the alert is
                // already saved.
                await _priceAlertNotificationConfirmationTriggerAction.PlaceAction(username, payload);
            }

            // Reached both after a save and when no alert was found.
            await _navigationService.Close(DataContext);

            // Shown after closing, with the same snackbar type as create but a separate message
            // key.
            ShowUpdateAlertConfirmationSnackbarMessage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUpdateAlertConfirmationSnackbarMessage() =>
            Messenger?.RequestDisplayingSnackbar(this, new SnackbarPayload { Key = SnackbarTypes.ToastSuccess, Message = LocalizationProvider?["AlertUpdated"] });
    }
}
