using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// The members PlaceOrderCommandBuilder calls that its own file does not hold.
    /// </summary>
    public partial class PlaceOrderCommandBuilder : IInjector<IAnalyticsService>
    {
        private IAnalyticsService _analyticsServiceForTracking;

        public void Inject(IAnalyticsService service) => _analyticsServiceForTracking = service;

        /// <summary>
        /// The order is placed only when the order validator passes the screen's values (its failures are the
        /// builder's Errors); the create and update actions run on the screen the command is built for.
        /// </summary>
        protected override bool CanExecute()
        {
            if (DataContext == null)
                return base.CanExecute();

            _createOrderAction.AttachDataContext(DataContext);
            _updateOrderAction.AttachDataContext(DataContext);
            if (_orderValidator != null)
            {
                Errors = _orderValidator.Validate(new ValidationContext<IOrderProperties>(DataContext.OrderProperties)).Errors;
                if (Errors.Count > 0)
                    return false;
            }
            return base.CanExecute();
        }

        /// <summary>
        /// What places the order in each of the screen's states: a new order, or the update of one.
        /// </summary>
        private IEnumerable<KeyValuePair<State, Func<Task<ITradeOrder>>>> GetOrderActions()
        {
            yield return new(State.Create, () => _createOrderAction.ExecuteAsync());
            yield return new(State.Update, () => _updateOrderAction.ExecuteAsync());
        }

        /// <summary>
        /// What is tracked once an order of each state is placed.
        /// </summary>
        private IEnumerable<KeyValuePair<State, TrackOrderDelegate>> InitializeOrderActions()
        {
            yield return new(State.Create, (direction, assetClass, marketName, takeProfitSet, stopLossSet, source) =>
                _analyticsServiceForTracking?.TrackOrderPlaced(direction, assetClass, marketName, takeProfitSet, stopLossSet, source));
            yield return new(State.Update, (direction, assetClass, marketName, takeProfitSet, stopLossSet, source) =>
                _analyticsServiceForTracking?.TrackEditOrder(direction, assetClass, marketName, takeProfitSet, stopLossSet, source));
        }
    }

    /// <summary>
    /// How the order command tracks an order and writes its values to the analytics.
    /// </summary>
    internal static class OrderTrackingExtensions
    {
        private const string Nil = "nil";

        /// <summary>
        /// Tracks the screen's order: its side, market, and whether it has a take profit and a stop loss.
        /// </summary>
        public static void Invoke(this TrackOrderDelegate track, IAnalyticsService analyticsService, IOrderViewModel order)
        {
            if (analyticsService == null)
                return;

            var market = ((ITradeValidationProperties)order).Market;
            track(order.Direction, market?.MarketType.ToString(), market?.Name, order.TakeProfitOption?.IsSelected == true,
                order.StopLossOption?.IsSelected == true, order.ActionSource.ToString());
        }

        public static string OrInNil<T>(this T? value, Func<T, string> format) where T : struct =>
            value.HasValue ? format(value.Value) : Nil;

        public static string OrInNil(this decimal? value) => value?.ToString(CultureInfo.InvariantCulture) ?? Nil;
    }
}
