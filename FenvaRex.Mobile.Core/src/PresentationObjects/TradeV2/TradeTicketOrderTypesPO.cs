/*
 * Holds the list of order types offered on a trade ticket together with the currently selected
 * one. When the selected item is a cash-equity stop-limit order type, its PropertyChanged events
 * are passed on unchanged, with the original sender, through SelectedItemPropertyChanged. Other
 * order types are selectable but are not forwarded. Changing the selection moves the subscription
 * from the previous item to the new one. Dispose drops all outside subscribers and detaches from
 * the current selection.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using Base;

    using Common.Interfaces;

    using Interfaces;

    using Models.Common.Interfaces;

    using MvvmCross.ViewModels;

    public partial class TradeTicketOrderTypesPO : MvxNotifyPropertyChanged, ITradeTicketOrderTypesPO
    {
        private ITradeTicketOrderTypePOBase _selectedCollectionItem;

        private bool _isSetFirstTime;

        /// <summary>
        /// Delegate list behind the custom event accessors. Dispose sets it to null to release all
        /// subscribers at once.
        /// </summary>
        private PropertyChangedEventHandler _selectedItemPropertyChanged;

        private readonly ICiObservableCollection<ITradeTicketOrderTypePOBase> _collectionItems;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketOrderTypesPO(ICiObservableCollection<ITradeTicketOrderTypePOBase> collectionItems)
        {
            _collectionItems = collectionItems;
        }

        public event PropertyChangedEventHandler SelectedItemPropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add => _selectedItemPropertyChanged += value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove => _selectedItemPropertyChanged -= value;
        }

        public ICiObservableCollection<ITradeTicketOrderTypePOBase> CollectionItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _collectionItems;
        }

        public ITradeTicketOrderTypePOBase SelectedCollectionItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _selectedCollectionItem;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                var isNull = value == null;
                var isStopLimitOrder = value is TradeTicketCashEquityStopLimitOrderPOBase;

                // if it was set for the first time it should be register before set it to null
                if (_isSetFirstTime && !isNull && isStopLimitOrder)
                {
                    value.PropertyChanged += SelectedCollectionItemOnPropertyChanged;
                    _isSetFirstTime = false;
                }

                var previousSelected = _selectedCollectionItem;
                // The new value is stored and notified before the old item is detached, so the
                // handler swap happens after bindings see the change.
                SetAutoNotifyingBackingFieldProperty(ref _selectedCollectionItem, value);

                if (previousSelected != null)
                {
                    // Example: selecting the same stop-limit item again detaches it here and
                    // reattaches it below, leaving a single subscription.
                    previousSelected.PropertyChanged -= SelectedCollectionItemOnPropertyChanged;
                }

                // Null and non-stop-limit selections end with no forwarding handler attached.
                if (isNull || !isStopLimitOrder)
                {
                    return;
                }

                value.PropertyChanged += SelectedCollectionItemOnPropertyChanged;
                _isSetFirstTime = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Clearing the delegate first means no event is forwarded while the selection is being
            // detached.
            _selectedItemPropertyChanged = null;

            if (_selectedCollectionItem == null)
            {
                return;
            }

            _selectedCollectionItem.PropertyChanged -= SelectedCollectionItemOnPropertyChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectedCollectionItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender stays the selected order type, so listeners can tell which item changed.
            _selectedItemPropertyChanged?.Invoke(sender, e);
        }
    }
}
