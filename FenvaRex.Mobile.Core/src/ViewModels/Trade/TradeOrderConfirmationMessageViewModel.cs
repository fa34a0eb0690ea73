/*
 * Confirmation dialog shown before a trade or order is sent. Prepare fills it from its parameters
 * and from the current user: it picks one of three localized messages and formats the take profit
 * and stop loss values. Submit and Cancel both close the dialog with a RefBool result. Before
 * closing, a submit with the "don't show again" switch on saves a preference that turns the
 * confirmation off. The preferences repository comes through Inject rather than the constructor,
 * so it has to be injected before such a submit.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Commands;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public class TradeOrderConfirmationMessageViewModel : ResultViewModelBase<ITradeOrderConfirmationMessagePrepareParams, RefBool>,
        ITradeOrderConfirmationMessageViewModel,
        IInjector<IClientPreferencesRepository>
    {
        #region Fields

        private readonly IUserRepository _userRepository;
        private readonly ITradeConfirmationMessageLocalizedService _tradeConfirmationMessageLocalizedService;
        private IMvxCommand _cancelCommand;
        private IMvxCommand _submitCommand;
        /// <summary>
        /// Assigned only by Inject, and read only when a submit is made with the switch selected.
        /// </summary>
        private IClientPreferencesRepository _clientPreferencesRepository;
        private bool _isNfaUser;
        private TransactionGeneralType _transactionGeneralType;
        private IFormattedDecimal _trailingDistance;
        private bool _isIgnoreShowConfirmationSwitchSelected;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderConfirmationMessageViewModel(
            IUserRepository userRepository,
            ITradeConfirmationMessageLocalizedService tradeConfirmationMessageLocalizedService)
        {
            _userRepository = userRepository;
            _tradeConfirmationMessageLocalizedService = tradeConfirmationMessageLocalizedService;
            // Both commands share CloseWithAsync and differ only in the answer they pass: true for
            // submit, false for cancel.
            _submitCommand = new MvxAsyncCommand(() => CloseWithAsync(true));
            _cancelCommand = new MvxAsyncCommand(() => CloseWithAsync(false));
        }

        #endregion

        #region Commands

        public IMvxCommand CancelCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _cancelCommand; }
        public IMvxCommand SubmitCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _submitCommand; }

        #endregion

        #region Bindable Properties

        public bool IsNfaUser
        {
            get => _isNfaUser;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_isNfaUser != value)
                {
                    _isNfaUser = value;
                    RaisePropertyChanged(() => IsNfaUser);
                }
            }
        }

        public TransactionGeneralType TransactionGeneralType
        {
            get => _transactionGeneralType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_transactionGeneralType != value)
                {
                    _transactionGeneralType = value;
                    RaisePropertyChanged(() => TransactionGeneralType);
                }
            }
        }

        public IFormattedDecimal TrailingDistance
        {
            get => _trailingDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_trailingDistance != value)
                {
                    _trailingDistance = value;
                    RaisePropertyChanged(() => TrailingDistance);
                }
            }
        }

        /// <summary>
        /// The message itself and the take profit and stop loss values, built by Prepare from its parameters (null
        /// where the transaction has none).
        /// </summary>
        public FormattedText InfoFormattedText { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }
        public FormattedText TakeProfitFormattedValue { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }
        public FormattedText StopLossFormattedValue { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        public bool IsIgnoreShowConfirmationSwitchSelected
        {
            get => _isIgnoreShowConfirmationSwitchSelected;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_isIgnoreShowConfirmationSwitchSelected != value)
                {
                    _isIgnoreShowConfirmationSwitchSelected = value;
                    RaisePropertyChanged(() => IsIgnoreShowConfirmationSwitchSelected);
                }
            }
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(ITradeOrderConfirmationMessagePrepareParams parameter)
        {
            // A missing user or missing roles count as a user who is not an NFA user.
            IsNfaUser = _userRepository.GetUser()?.Roles?.IsNfaUser ?? false;
            TransactionGeneralType = parameter.TransactionGeneralType;
            TrailingDistance = parameter.TrailingDistance;
            // An order, a knockout trade and a trade each have their own message.
            var messageKey = parameter.TransactionGeneralType == TransactionGeneralType.Order ? "OrderConfirmationLabel"
                : parameter.IsKnockout ? "KnockoutTradeConfirmationLabel" : "TradeConfirmationLabel";
            // The chosen resource text is styled by the localized service using the whole
            // parameter object; ToArray builds the runs once, before they are wrapped in
            // FormattedText.
            InfoFormattedText = new FormattedText(_tradeConfirmationMessageLocalizedService
                .GetStyledTextsOfResourceText(LocalizationProvider[messageKey], parameter).ToArray());
            // These auto-properties raise no change notification, so the view sees the values
            // Prepare set.
            TakeProfitFormattedValue = ToOptionValue(parameter.TakeProfitValue);
            StopLossFormattedValue = ToOptionValue(parameter.StopLossValue);
        }

        /// <summary>
        /// A null value gives a null FormattedText. Otherwise the already formatted string is shown
        /// in the confirmation option-value label style.
        /// </summary>
        private static FormattedText ToOptionValue(IFormattedDecimal value) =>
            value == null ? null : new FormattedText(value.FormattedValue, LabelStyle.TradeOrderConfirmationDialogOptionValue);

        /// <summary>
        /// Hands the answer back; a submit with the switch selected stops the message for later orders.
        /// </summary>
        private async Task CloseWithAsync(bool submitted)
        {
            // Cancel never writes the preference, even with the switch on. The save is awaited
            // first, so it completes before the dialog closes.
            if (submitted && IsIgnoreShowConfirmationSwitchSelected)
                await _clientPreferencesRepository.Save(Constants.PreferenceKeysStrings.ShowTradeOrderConfirmationsPrefKey, false);
            // The bool is converted to RefBool to match the result type this view model declares.
            await NavigationService.Close(this, (RefBool)submitted);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Inject(IClientPreferencesRepository service)
        {
            _clientPreferencesRepository = service;
        }

        #endregion
    }
}
