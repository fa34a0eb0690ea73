using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Application.UiLibrary;
using FenvaRex.Mobile.Backdoor.Interfaces;
using FenvaRex.Mobile.Core.Converters.Values.Orders.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Helpers.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Helpers.Localization;
using FenvaRex.Mobile.Core.Helpers.Orders;
using FenvaRex.Mobile.Core.Helpers.Validation.Orders.Interfaces;
using FenvaRex.Mobile.Core.Helpers.Validation.Transaction;
using FenvaRex.Mobile.Core.Interfaces.Dialogs;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.PresentationObjects.PositionClose;
using FenvaRex.Mobile.Core.PresentationObjects.RiskWarnings;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Services.Orders.Interfaces;
using FenvaRex.Mobile.Core.Services.Trade.Interfaces;
using FenvaRex.Mobile.Core.Settings.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Base;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.Validators.Orders.Packages.Interfaces;
using FenvaRex.Mobile.Core.Validators.Trade.Packages.Interfaces;
using FenvaRex.Mobile.Shared.Abstraction.PresentationObjects.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.ServiceHelpers.TransactionLimitOptions;
using FenvaRex.Mobile.Platform.UiLibrary;
using FenvaRex.Mobile.Shared.Infrastructure.Constants;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
    /// <inheritdoc cref="ITradeTicketCoreCryptoStrategy" />
    [SingleInstanceIoCRegistration(false)]
    public partial class TradeTicketCoreCryptoStrategy : TradeTicketCoreStrategyBase, ITradeTicketCoreCryptoStrategy
    {
        /// <summary>
        /// Both presentation objects are cleared before the default quantity is applied;
        /// UpdateDefaultQuantity uses AmountPO or PositionClosePO, so they must be set again before
        /// it runs.
        /// </summary>
        public override void Prepare(ITradeTicketV2ViewModelParams parameters)
        {
            base.Prepare(parameters);

            AmountPO = null;
            PositionClosePO = null;
            UpdateDefaultQuantity(parameters.TradeDetails.Quantity);
        }

        public override void OnAttachEvents()
        {
            // Guard against attaching twice; the handlers added below would otherwise stack.
            if (ChartEventsAttached)
            {
                return;
            }

            TransactionViewModel.SelectedTab.PropertyChanged += SelectedTabOnPropertyChanged;
            TransactionViewModel.MarketPO.PropertyChanged += MarketPOOnPropertyChanged;
            TransactionViewModel.MarginPO.PropertyChanged += MarginOnPropertyChanged;

            TransactionViewModel.AmountPricePO.AttachEvents();
            TransactionViewModel.PositionClosePO.AttachEvents();

            UpdateTransactionVisibility();
            UpdateTransactionOptionsVisibility();

            // Settings and edit-mode handlers are added on each attach and not removed in
            // OnDetachEvents.
            SettingsHelper.AddSettingsUpdatedHandler((sender, args) =>
                                                     {
                                                         UpdateTradeableFunds();
                                                         UpdateTransactionOptionsVisibility();
                                                     });

            TransactionConfirmationHelper.AddSwitchedToEditModeHandler((t, _) =>
                                                                           TransactionConfirmationHelper.SwitchGuaranteedStopLossRadioButton(TransactionLimitOptions.FirstOrDefault(o => o?.LabelType == OptionsLabelType.StopLoss) as IStopLossSelectableTransactionOption, t));

            TradeableTransactionStateChanged += (transactionState, __) =>
                                                {
                                                    TransactionVisibilityHelper.UpdateTradeableTransaction(transactionState, MarketId);
                                                };

            // The transaction can trade only when the ticket is valid and every checked option is
            // valid; unchecked options are ignored.
            void OnIsValidTransactionChanged(object sender, PropertyChangedEventArgs e)
            {
                UpdateTransactionOptionsVisibility();

                UpdateTradeableFunds();

                var optionsIsValid = TransactionLimitOptions.All(o => !o.Checked || o.IsValid());
                TransactionViewModel.CanActuallyTrade = IsValidTransaction && optionsIsValid;
            }

            // Removing before adding keeps one subscription across repeated attaches; this works
            // because the local function is a new delegate each time.
            IsValidTransactionChanged -= OnIsValidTransactionChanged;
            IsValidTransactionChanged += OnIsValidTransactionChanged;

            base.OnAttachEvents();
        }

        public override void OnDetachEvents()
        {
            if (!ChartEventsAttached)
            {
                return;
            }

            TransactionViewModel.SelectedTab.PropertyChanged -= SelectedTabOnPropertyChanged;
            TransactionViewModel.MarketPO.PropertyChanged -= MarketPOOnPropertyChanged;
            TransactionViewModel.MarginPO.PropertyChanged -= MarginOnPropertyChanged;

            TransactionViewModel.AmountPricePO.DetachEvents();
            TransactionViewModel.PositionClosePO.DetachEvents();
            base.OnDetachEvents();
        }

        /// <summary>
        /// Destroys the direction selectors, then detaches the events.
        /// </summary>
        public override void Destroy()
        {
            TransactionViewModel.PreTradeDirectionSelectionPO.DestroyParticular();
            TransactionViewModel.TradeDirectionSelectionPO.DestroyParticular();
            OnDetachEvents();
        }

        protected override void SelectedTabOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SelectedTabOnPropertyChanged(sender, e);

            // The sender is assumed to be the TradeTicketTab; any other sender type throws here.
            var tab = (TradeTicketTab)sender;

            if (CashTradeTab == null)
            {
                return;
            }

            Direction GetCurrentDirection()
            {
                return CurrentTicket == CashTab.Buy
                           ? Direction.Buy
                           : Direction.Sell;
            }

            // Trading information loads in the background and is not awaited; any failure in it is
            // not seen here.
            _ = Task.Run(() => AttachTradingInformation(GetCurrentDirection()));

            // Uses the quantity saved for the newly selected tab, or the general default when that
            // tab has none.
            _defaultQuantityValue = _defaultQuantities.ContainsKey(tab.SelectedIndex)
                                        ? _defaultQuantities[tab.SelectedIndex]
                                        : _defaultQuantity;
            UpdateDefaultQuantity();
        }

        /// <summary>
        /// A given quantity is applied and also saved for the current tab. Example: 0.5 on tab 1 is
        /// saved, so returning to tab 1 restores 0.5.
        /// </summary>
        private void UpdateDefaultQuantity(decimal? quantity = null)
        {
            if (quantity.HasValue)
            {
                // In a simple close-position preview the default goes to PositionClosePO,
                // otherwise to AmountPO.
                if (!IsSimpleClosePositionPreview)
                {
                    AmountPO.SetDefault(quantity.Value);
                }
                else
                {
                    PositionClosePO.SetDefault(quantity.Value);
                }

                _defaultQuantities[TransactionViewModel.SelectedTab.SelectedIndex] = quantity.Value;

                return;
            }

            if (_defaultQuantities.ContainsKey(TransactionViewModel.SelectedTab.SelectedIndex))
            {
                if (!IsSimpleClosePositionPreview)
                {
                    AmountPO.SetDefault(_defaultQuantities[TransactionViewModel.SelectedTab.SelectedIndex]);
                }
                else
                {
                    PositionClosePO.SetDefault(_defaultQuantities[TransactionViewModel.SelectedTab.SelectedIndex]);
                }
            }
            else
            {
                if (!IsSimpleClosePositionPreview)
                {
                    AmountPO.SetDefault(_defaultQuantity);
                }
                else
                {
                    PositionClosePO.SetDefault(_defaultQuantity);
                }
            }
        }

        private void MarketPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TransactionViewModel.MarketPO.Margin))
            {
                SetDefaultMargin(TransactionViewModel.MarketPO);
            }
        }

        private void MarginOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TransactionViewModel.MarginPO.ExposureString))
            {
                UpdateTradeableFunds();
            }
        }

        private void UpdateTradeableFunds()
        {
            TransactionVisibilityHelper.UpdateTradeableFunds(IsValidTransaction, IsMarketTrading, MarketId, Direction);
        }
    }
}
