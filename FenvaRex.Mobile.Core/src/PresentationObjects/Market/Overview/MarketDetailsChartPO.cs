/*
 * Backs the market details chart on top of ChartContainerPO. Cleanup first publishes a request to
 * dismiss ClosePositionTransactionSnackbar snackbars, passing itself as sender. It then detaches
 * the price and P&L handlers from the current market and closing position, and finally runs the
 * base cleanup.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Analytics.Constants.Events;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages.Market;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Account.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.PresentationObjects.Charts.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Messenger;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.NumberFormatting.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
  public class MarketDetailsChartPO : ChartContainerPO, IMarketDetailsChartPO
  {
    public override IMarketPO MarketPO
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        base.MarketPO = value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Initialize()
    {
      base.Initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Cleanup()
    {
      // Both steps run before base.Cleanup, so MarketPO and ClosingPositionPO are read before any
      // teardown the base does.
      RequestDismissingSnackbars();
      UnsubscribeFromMarketEvents();
      base.Cleanup();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RequestDismissingSnackbars()
    {
      this.Messenger.Publish(new RequestDismissingSnackbarsMessage(typeof(ClosePositionTransactionSnackbar), this));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnsubscribeFromMarketEvents()
    {
      // Without a market, nothing is detached: a null MarketPO or Market skips both the spread-bet
      // and the P&L unsubscriptions.
      if (base.MarketPO != null && base.MarketPO.Market != null)
      {
        // Price handlers are removed only for a spread-bet market whose chart trade has a close
        // option. Other markets go straight to the P&L check.
        if (base.MarketPO.Market is ISpreadBetMarket && this.ChartTradePO.ClosePositionOption != null)
        {
          // A null or non-spread-bet closing position gives null here, so no option is built or
          // disposed.
          ISpreadBetPositionPO closingPositionPO = this.ClosingPositionPO as ISpreadBetPositionPO;
          (closingPositionPO?.ToSpreadBetPositionOption())?.Dispose();
          ISpreadBetMarket spreadBetMarket = base.MarketPO.Market as ISpreadBetMarket;
          if (spreadBetMarket != null)
          {
            // Removing a new delegate for the same method and target detaches a matching handler,
            // as with ordinary events. Both price sides share OnPriceChange.
            spreadBetMarket.BuyPriceChanged -= new EventHandler<PriceChange>(OnPriceChange);
            spreadBetMarket.SellPriceChanged -= new EventHandler<PriceChange>(OnPriceChange);
          }
        }
        // The P&L handler is detached for any market type, as long as a closing position exists.
        if (this.ClosingPositionPO != null)
        {
          this.ClosingPositionPO.PropertyChanged -= new PropertyChangedEventHandler(OnPnLUpdate);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPnLUpdate(object sender, PropertyChangedEventArgs e)
    {
    }
  }
}
