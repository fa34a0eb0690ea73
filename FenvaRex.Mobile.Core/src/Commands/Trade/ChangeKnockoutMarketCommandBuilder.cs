/*
 * Moves a trade ticket onto the market picked in its knockout up/down selection and reloads the
 * knockout levels for it. ExecuteCommandAction starts listening for the market's first BuyPrice
 * change, then resets the ticket and attaches the market, refreshes the spread, and picks the
 * price for the current bet type and direction. It then shows a loading message if the direction
 * does not fit the levels, waits for the price, and loads the levels. The private helpers all work
 * on DataContext and its KnockoutTradeTicketViewModel.
 */
using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain;
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Custom.Collections;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public class ChangeKnockoutMarketCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITradeTicketViewModel>,
            IChangeKnockoutMarketCommandBuilder
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangeKnockoutMarketCommandBuilder()
        {
        }

        #endregion

        #region IChangeKnockoutMarketCommandBuilder implementation

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The levels are listed on the first price the market moved to streams (at most two seconds on: a price may not move).
            IMarketPO marketPO = DataContext.KnockoutTradeTicketViewModel.KnockoutUpDownMarketSelectionPO.MarketPO;
            // Subscribed before ReinitializeTradeTicket so that a BuyPrice change raised while the
            // market is attached is still caught. The Timeout fallback emits Unit instead of
            // faulting, so the task completes either way, and the two-second clock starts here.
            // The cast throws if the market object does not implement INotifyPropertyChanged.
            Task priceStreamed = ((INotifyPropertyChanged)marketPO).FromPropertyChangedEvent()
                .FirstAsync(change => change.PropertyName == nameof(MarketPO.BuyPrice))
                .Select(_ => Unit.Default)
                .Timeout(TimeSpan.FromSeconds(2), Observable.Return(Unit.Default))
                .ToTask(cancellationToken);

            ReinitializeTradeTicket();
            
            // The ticket holds its knockout part as KnockoutTradeTicketViewModel.
            IKnockoutTradeTicketViewModel knockoutTradeTicketViewModel = DataContext.KnockoutTradeTicketViewModel;
            
            // The spread is refreshed for the newly attached market before the price and level
            // checks below.
            UpdateKnockoutUpDownMarketSelectionPO(knockoutTradeTicketViewModel);

            UpdateKnockoutOpenClosePriceSelectionPO(knockoutTradeTicketViewModel);

            // Awaited before the price wait, so the loading message can appear while the price is
            // still pending.
            bool isDirectionValidForLevels =
                await knockoutTradeTicketViewModel.IsDirectionValidForLevelsAsync(cancellationToken);

            if (!isDirectionValidForLevels)
            {
                knockoutTradeTicketViewModel.LevelsMessageObject.Value.IfSome(m => m.ShowMessage("TradeTicket_ChangingMarket_LoadingLM"));
            }
            
            // Waits only for what is left of the two seconds: if the steps above took 1.5 s, this
            // waits at most about 0.5 s more.
            await priceStreamed;
            // Levels are loaded only after a price has streamed or the wait has run out.
            await knockoutTradeTicketViewModel.LoadLevelsAsync(cancellationToken);

            knockoutTradeTicketViewModel.SelectedKnockoutLevel.DetachDescendantsHandlers();
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Clears what the previous market left on the ticket: it hides the buy/sell change and
        /// PerUnptPartialClose messages and drops the last transaction response, the disable-amount
        /// message and the selected level. Only after that is the new market attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReinitializeTradeTicket()
        {
            ITradeTicketViewModel tradeTicketViewModel = DataContext;
            
            IKnockoutTradeTicketViewModel knockoutTradeTicketViewModel = tradeTicketViewModel.KnockoutTradeTicketViewModel;

            knockoutTradeTicketViewModel.TextChangeBuySellMessageObject.Value.IfSome(m => m.HideMessage());
            
            tradeTicketViewModel.PerUnptPartialCloseMessageObject.Value.IfSome(m => m.HideMessage());
            
            tradeTicketViewModel.TransactionResponse = null;
            tradeTicketViewModel.DisableAmountMessageObject = null;
            knockoutTradeTicketViewModel.SelectedKnockoutLevel = null;

            // The ticket trades on the market the knockout part moved to.
            tradeTicketViewModel.AttachMarket(knockoutTradeTicketViewModel.KnockoutUpDownMarketSelectionPO.MarketPO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateKnockoutUpDownMarketSelectionPO(IKnockoutTradeTicketViewModel knockoutTradeTicketViewModel)
        {
            IClientAccountViewModel clientAccountViewModel = DataContext.TradeViewModel.ClientAccountViewModel;
            
            // Only a market whose DmaCfd is set and equal to Cfd takes RefreshSpread; a null
            // DmaCfd or any other type takes RefreshKnockoutSpread. Both get the effective
            // account's MinStopLimitPecentageValue.
            if (knockoutTradeTicketViewModel.KnockoutUpDownMarketSelectionPO.Market.DmaCfd.HasValue
                && (knockoutTradeTicketViewModel.KnockoutUpDownMarketSelectionPO.Market.DmaCfd == DmaCfdType.Cfd))
            {
                knockoutTradeTicketViewModel
                    .KnockoutUpDownMarketSelectionPO
                    .RefreshSpread(clientAccountViewModel
                    .EffectiveClientAccount
                    .MinStopLimitPecentageValue);
            }
            else
            {
                knockoutTradeTicketViewModel
                    .KnockoutUpDownMarketSelectionPO
                    .RefreshKnockoutSpread(clientAccountViewModel
                    .EffectiveClientAccount
                    .MinStopLimitPecentageValue);
            }
        }

        /// <summary>
        /// When TryGetValue yields prices for the ticket's current BetType, the price for the
        /// selected buy or sell direction becomes SelectedKnockoutPricePO. When BetTypesPricesPO
        /// has no entry for that bet type, SelectedKnockoutPricePO is set to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateKnockoutOpenClosePriceSelectionPO(IKnockoutTradeTicketViewModel knockoutTradeTicketViewModel)
        {
            knockoutTradeTicketViewModel.SelectedKnockoutPricePO =
                knockoutTradeTicketViewModel
                .BetTypesPricesPO.TryGetValue(knockoutTradeTicketViewModel.BetType)
                .IfSome(out KnockoutBetTypesPricePO knockoutBetTypesPricePO) 
                    ? knockoutBetTypesPricePO
                        .GetBetTypePrice(knockoutTradeTicketViewModel.KnockoutUpDownMarketSelectionPO.IsBuyDirection)
                    : null;
        }

        #endregion
    }
}
