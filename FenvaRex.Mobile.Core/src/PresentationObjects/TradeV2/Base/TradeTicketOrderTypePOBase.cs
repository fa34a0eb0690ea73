/*
 * Shared state for one order type on a trade ticket. It holds a fixed title, selection and edit
 * flags, a quantity, the last validation failures and an order transaction id that only subclasses
 * assign. None of these setters raise change notifications. Subclasses supply the transaction
 * type, whether trade cost shows for a market status, the type combined with a direction, the
 * placement check and the asynchronous placement.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    public abstract partial class TradeTicketOrderTypePOBase : POBase, ITradeTicketOrderTypePOBase
    {
        private Guid _orderTransactionId;
        private bool _editEnabled;
        private readonly string _title;
        private bool _isSelected;
        private IList<ValidationFailure> _validationErrors;
        private decimal? _quantity;

        protected TradeTicketOrderTypePOBase(string title, bool selected)
        {
            _title = title;
            _isSelected = selected;
        }

        public Guid OrderTransactionId
        {
            get => _orderTransactionId;
            // Only subclasses assign the id.
            protected set => _orderTransactionId = value;
        }

        public bool EditEnabled
        {
            get => _editEnabled;
            set => _editEnabled = value;
        }

        public string Title => _title;

        public bool Selected
        {
            get => _isSelected;
            set => _isSelected = value;
        }

        public IList<ValidationFailure> ValidationErrors
        {
            get => _validationErrors;
            set => _validationErrors = value;
        }

        /// <summary>
        /// Null means no quantity error. Subclasses override this to report one.
        /// </summary>
        public virtual string QuantityError => null;

        public virtual decimal? Quantity
        {
            get => _quantity;
            set => _quantity = value;
        }

        public abstract TransactionTypeV2 TransactionType { get; }

        public abstract bool ShouldShowTradeCost
            (MarketStatusSummary marketStatusSummary);

        public abstract TransactionTypeWithDirectionV2
            GetTransactionTypeWithDirection(Direction direction);

        public abstract Task<IPlaceOrderV2ExecutionResult> PlaceOrder
            (IMarket market
            , Direction direction);

        public abstract bool CanPlaceOrder(IMarket market);

        /// <summary>
        /// Empty hook that subclasses override to clear data after a cancel from the chart.
        /// </summary>
        public virtual void ResetDataAfterCancellingFromChart()
        { }
    }
}
