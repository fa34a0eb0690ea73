/*
 * Part of a partial interface for the set of order types on a trade ticket: it notifies property
 * changes, holds a selectable collection, and exposes a selected item, the items list and an
 * orders summary.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public partial interface ITradeTicketOrderTypesPO : INotifyPropertyChanged, ISelectableCollectionItemsHolder<ITradeTicketOrderTypePOBase>
    {
        /// <summary>
        /// A second property-change event beside the PropertyChanged inherited from
        /// INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler SelectedItemPropertyChanged;

        /// <summary>
        /// Takes a direction just as a single order type's GetTransactionTypeWithDirection does,
        /// and returns the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        TransactionTypeWithDirectionV2 GetCurrentTransactionTypeWithDirection(Direction direction);

        ITransactionTypeOrdersV2PO SelectedItem { get; set; }

        /// <summary>
        /// Get-only, so callers cannot replace the list itself.
        /// </summary>
        System.Collections.Generic.IList<ITransactionTypeOrdersV2PO> Items { get; }

        ITransactionOrdersSummaryPO TransactionOrders { get; }

        void TrackChartingTapEvent();

        void RefillBet();
    }
}
