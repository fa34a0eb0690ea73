using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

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

                Services.PerformOnMainAsync(() => OnPropertyChanged());
            }
        }
        public ICiInteraction SubscriptionsInteraction { [MethodImpl(MethodImplOptions.NoInlining)]
                                                         private set; [MethodImpl(MethodImplOptions.NoInlining)]
                                                                      get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetItems(IPositionsViewModel positionsViewModel, IOrdersViewModel ordersViewModel)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Prepare(IPortfolioPrepareParams parameter)
        {
            // A null tab index leaves both the current tab and the stored parameter as they were.
            if (parameter.RequestedTabIndex is null)
            {
                return;
            }

            _navigationParameter = parameter;
            // Index 0 selects positions and any other value selects orders. Both view models are
            // null until set or after Reset, so the current item can end up null.
            CurrentItem = parameter.RequestedTabIndex == 0 ? _positionsViewModel : _ordersViewModel as IPortfolioItemViewModelBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformStart()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformPause()
        {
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

            // Raised on the calling thread with the name "Reset", unlike the CurrentItem setter,
            // which raises on the main thread.
            OnPropertyChanged();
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
        }
    }
}
