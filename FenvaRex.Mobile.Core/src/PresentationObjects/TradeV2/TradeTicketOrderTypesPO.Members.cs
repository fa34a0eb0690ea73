using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketOrderTypesPO
    {
        private TransactionOrdersSummaryPO _transactionOrders;

        /// <summary>
        /// The selected order type's transaction for the direction.
        /// </summary>
        public TransactionTypeWithDirectionV2 GetCurrentTransactionTypeWithDirection(Direction direction) =>
            SelectedCollectionItem.GetTransactionTypeWithDirection(direction);

        /// <summary>
        /// The selected order type, as the ticket's chart sets its price.
        /// </summary>
        public ITransactionTypeOrdersV2PO SelectedItem
        {
            get => SelectedCollectionItem as ITransactionTypeOrdersV2PO;
            set => SelectedCollectionItem = value as ITradeTicketOrderTypePOBase;
        }

        public IList<ITransactionTypeOrdersV2PO> Items => CollectionItems.OfType<ITransactionTypeOrdersV2PO>().ToList();

        /// <summary>
        /// The order placed with the order types; a change of it is told as this object's own.
        /// </summary>
        public ITransactionOrdersSummaryPO TransactionOrders
        {
            get
            {
                if (_transactionOrders == null)
                {
                    _transactionOrders = new TransactionOrdersSummaryPO(this);
                    _transactionOrders.PropertyChanged += (_, e) => RaisePropertyChanged(e.PropertyName);
                }

                return _transactionOrders;
            }
        }

        public void TrackChartingTapEvent() =>
            AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.ChartingTapEvent(SelectedItem?.TransactionTypeV2?.ToString()));

        /// <summary>
        /// Puts back the size entered on the selected order type (the last size the order had if it has none).
        /// </summary>
        public void RefillBet() => TransactionOrders.Bet = SelectedCollectionItem?.Quantity ?? _transactionOrders.LastBet;

        private bool SetAutoNotifyingBackingFieldProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) =>
            SetProperty(ref field, value, propertyName);
    }
}
