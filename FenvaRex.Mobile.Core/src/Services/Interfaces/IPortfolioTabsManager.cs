/*
 * Manages the portfolio's tabs. SetItems supplies the positions and orders view models, Prepare
 * takes navigation parameters, PerformStart and PerformPause follow the screen's lifecycle, and
 * Reset and SetDefaultTab change which tab is current. It notifies property changes, so
 * CurrentItem can be bound, and it is IDisposable, so its owner has to dispose it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IPortfolioTabsManager : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Settable by callers, and bindable through the INotifyPropertyChanged this interface
        /// extends.
        /// </summary>
        IPortfolioItemViewModelBase CurrentItem { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        ICiInteraction SubscriptionsInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetItems(IPositionsViewModel positionsViewModel, IOrdersViewModel ordersViewModel);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Prepare(IPortfolioPrepareParams parameter);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void PerformStart();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void PerformPause();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Reset();

        /// <summary>
        /// Read-only; IsTabHidden answers the same question for one PortfolioScreen.
        /// </summary>
        bool AnyTabsHidden { get; }

        bool IsTabHidden(PortfolioScreen page);

        void SetDefaultTab();
    }
}
