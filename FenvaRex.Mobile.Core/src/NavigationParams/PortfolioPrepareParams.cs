/*
 * Tells a portfolio screen which tab to open, positions or orders, and whether to show open or
 * completed items. Four static presets cover each combination. Callers may also attach active
 * orders and user roles through init-only properties.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class PortfolioPrepareParams : IPortfolioPrepareParams
    {
        private readonly PortfolioScreen        _screen;
        private readonly PortfolioItemStatus    _status;

        /// <summary>
        /// Status defaults to Open, so new PortfolioPrepareParams(PortfolioScreen.Orders) matches
        /// OpenOrders in screen and status, though it is a separate object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PortfolioPrepareParams(PortfolioScreen screen, PortfolioItemStatus status = PortfolioItemStatus.Open)
        {
            _screen = screen;
            _status = status;
        }

        /// <summary>
        /// Built once by the static initializer and shared by every caller that reads it. The
        /// presets never set ActiveOrdersAggregate or UserRoles, so those stay null on them, and a
        /// caller that needs either must build its own instance.
        /// </summary>
        public static PortfolioPrepareParams OpenPositions { [MethodImpl(MethodImplOptions.NoInlining)] get; } =
            new PortfolioPrepareParams(PortfolioScreen.Positions, PortfolioItemStatus.Open);

        public static PortfolioPrepareParams OpenOrders { [MethodImpl(MethodImplOptions.NoInlining)] get; } =
            new PortfolioPrepareParams(PortfolioScreen.Orders, PortfolioItemStatus.Open);

        public static PortfolioPrepareParams ClosedPositions { [MethodImpl(MethodImplOptions.NoInlining)] get; } =
            new PortfolioPrepareParams(PortfolioScreen.Positions, PortfolioItemStatus.Completed);

        public static PortfolioPrepareParams ClosedOrders { [MethodImpl(MethodImplOptions.NoInlining)] get; } =
            new PortfolioPrepareParams(PortfolioScreen.Orders, PortfolioItemStatus.Completed);

        public PortfolioScreen InitialScreen { [MethodImpl(MethodImplOptions.NoInlining)] get => _screen; }

        public PortfolioItemStatus Status { [MethodImpl(MethodImplOptions.NoInlining)] get => _status; }

        /// <summary>
        /// Set by a caller that has the active orders or the user's roles at hand.
        /// </summary>
        public IActiveOrdersAggregate ActiveOrdersAggregate { get; init; }

        /// <summary>
        /// Like ActiveOrdersAggregate, it can only be set in an object initializer and is null
        /// otherwise.
        /// </summary>
        public IUserRoles UserRoles { get; init; }
    }
}
