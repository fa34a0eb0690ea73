using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using MvvmCross.Base;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Holds the positions and orders tabs and reports which one is current to bound views.
    /// </summary>
    public class PortfolioTabsManager : IPortfolioTabsManager, INotifyPropertyChanged, IDisposable
    {
        private IPortfolioItemViewModelBase _currentItem;
        private IPositionsViewModel _positionsViewModel;
        private IOrdersViewModel _ordersViewModel;
        private IPortfolioPrepareParams _navigationParameter;
        private bool _started;

        public event PropertyChangedEventHandler PropertyChanged;

        public IPortfolioItemViewModelBase CurrentItem
        {
            get => _currentItem;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field changes at once, but the notification is queued to the main thread, so
                // listeners may hear of it later than the assignment.
                _currentItem = value;

                MvxMainThreadAsyncDispatcher.Instance.ExecuteOnMainThreadAsync(() => OnPropertyChanged());
            }
        }
        public ICiInteraction SubscriptionsInteraction { [MethodImpl(MethodImplOptions.NoInlining)]
                                                         private set; [MethodImpl(MethodImplOptions.NoInlining)]
                                                                      get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetItems(IPositionsViewModel positionsViewModel, IOrdersViewModel ordersViewModel)
        {
            _positionsViewModel = positionsViewModel;
            _ordersViewModel = ordersViewModel;
            OnPropertyChanged(nameof(AnyTabsHidden));
        }

        /// <summary>
        /// A tab is hidden while its view model is not set.
        /// </summary>
        public bool AnyTabsHidden => Enum.GetValues<PortfolioScreen>().Any(IsTabHidden);

        public bool IsTabHidden(PortfolioScreen page) =>
            (page == PortfolioScreen.Positions ? _positionsViewModel : (object)_ordersViewModel) == null;

        /// <summary>
        /// The positions tab is the default one.
        /// </summary>
        public void SetDefaultTab() => CurrentItem = _positionsViewModel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Prepare(IPortfolioPrepareParams parameter)
        {
            // A null parameter leaves both the current tab and the stored parameter as they were.
            if (parameter is null)
            {
                return;
            }

            _navigationParameter = parameter;
            // The positions screen selects positions and any other screen selects orders. Both view models are
            // null until set or after Reset, so the current item can end up null.
            CurrentItem = parameter.InitialScreen == PortfolioScreen.Positions ? _positionsViewModel : _ordersViewModel as IPortfolioItemViewModelBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformStart()
        {
            _started = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformPause()
        {
            _started = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            // Drops every reference so the view models can be collected and a new session starts
            // empty.
            _positionsViewModel = null;
            _ordersViewModel = null;
            _currentItem = null;
            _navigationParameter = null;

            _started = false;

            // Raised on the calling thread with the name "CurrentItem", unlike the CurrentItem setter,
            // which raises on the main thread.
            OnPropertyChanged(nameof(CurrentItem));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            // Keeps a finalizer in a subclass from running once disposal is done.
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Reset();
            }
        }
    }
}
