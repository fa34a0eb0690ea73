/*
 * Holds the display values of one closed order so they can be bound to a view. The constructor
 * sets most values through the private setters, which call SetProperty. A few values are written
 * straight into their fields instead. No setter is public, so once the object is built, UpdateItem
 * is the only way to change it: it copies every changeable value from another IClosedOrderPO. On
 * each refresh the order type label is rebuilt from the fixed order type and the newly copied
 * direction.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
	/// <summary>
	/// A closed order record that can be refreshed. Order id and order type are fixed at
	/// construction, and everything else can be replaced by UpdateItem.
	/// </summary>
	public class ClosedOrderPO : POBase, IClosedOrderPO
	{
		private readonly string _orderId;
		private string _marketName;
		private FormattedText _formattedTextMarketName;
		private AccountType _underlyingAccountType;
		private OrderApplicability _applicability;
		private OrderStatus _status;
		private readonly OrderV2Type _orderType;
		private Direction _direction;
		private DateTime? _createdDateTimeUtc;
		private IFormattedDecimal _originalQuantity;
		private IFormattedDecimal _price;
		private decimal? _knockoutLevel;
		/// <summary>
		/// The constructor takes no status name, so this stays null until the first UpdateItem
		/// copies one in.
		/// </summary>
		private string _orderV2StatusName;
		private bool _isDMAOrder;
		private DMAOrderStatus _dmaOrderStatus;
		private decimal? _quantity;
		private string _orderTypeLabel;
		private IFormattedDecimal _fillLevel;

		/// <summary>
		/// isDMAOrder defaults to false and dmaOrderStatus to Filled, so a caller that leaves both
		/// out gets a non-DMA order whose DMA status reads Filled.
		/// </summary>
		public ClosedOrderPO(string orderId, string marketName, AccountType underlyingAccountType, OrderApplicability applicability,
			OrderStatus status, OrderV2Type orderType, Direction direction, DateTime? createdDateTimeUtc,
			IFormattedDecimal originalQuantity, IFormattedDecimal price, decimal? knockoutLevel, decimal? quantity,
			IFormattedDecimal fillLevel, FormattedText formattedTextMarketName, bool isDMAOrder = false, DMAOrderStatus dmaOrderStatus = DMAOrderStatus.Filled)
		{
			// Status goes straight into its field rather than through the Status setter, so
			// SetProperty is not called for it during construction. The same holds for quantity,
			// the two DMA values and the formatted market name set further down.
			_status = status;
			_orderId = orderId;
			MarketName = marketName;
			UnderlyingAccountType = underlyingAccountType;
			Applicability = applicability;
			_orderType = orderType;
			// The label depends on both type and direction, so it is worked out again whenever
			// Direction changes.
			_orderTypeLabel = _orderType.GetOrderTypeLabel(direction);
			// The label above is built from the direction argument, not from this property, so
			// swapping these two lines would not change the label.
			Direction = direction;
			CreatedDateTimeUtc = createdDateTimeUtc;
			OriginalQuantity = originalQuantity;
			Price = price;
			KnockoutLevel = knockoutLevel;
			FillLevel = fillLevel;
			_quantity = quantity;
			_isDMAOrder = isDMAOrder;
			_dmaOrderStatus = dmaOrderStatus;

			_formattedTextMarketName = formattedTextMarketName;
		}

		public string OrderId => _orderId;

		public string MarketName
		{
			get => _marketName;
			private set { SetProperty(ref _marketName, value); }
		}

		/// <summary>
		/// There is no setter here, so UpdateItem writes the backing field directly and a new
		/// formatted market name does not go through SetProperty.
		/// </summary>
		public FormattedText FormattedTextMarketName
		{
			get => _formattedTextMarketName;
		}

		public AccountType UnderlyingAccountType
		{
			get => _underlyingAccountType;
			private set { SetProperty(ref _underlyingAccountType, value); }
		}

		public OrderApplicability Applicability
		{
			get => _applicability;
			private set { SetProperty(ref _applicability, value); }
		}

		public OrderStatus Status
		{
			get => _status;
			private set { SetProperty(ref _status, value); }
		}

		public OrderV2Type OrderType => _orderType;

		public Direction Direction
		{
			get => _direction;
			private set
			{
				SetProperty(ref _direction, value);
			}
		}

		public DateTime? CreatedDateTimeUtc
		{
			get => _createdDateTimeUtc;
			private set { SetProperty(ref _createdDateTimeUtc, value); }
		}

		public IFormattedDecimal OriginalQuantity
		{
			get => _originalQuantity;
			private set { SetProperty(ref _originalQuantity, value); }
		}

		public IFormattedDecimal Price
		{
			get => _price;
			private set { SetProperty(ref _price, value); }
		}

		public string OrderTypeLabel
		{
			get => _orderTypeLabel;
			private set { SetProperty(ref _orderTypeLabel, value); }
		}

		public bool IsDMAOrder
		{
			get => _isDMAOrder;
			private set { SetProperty(ref _isDMAOrder, value); }
		}

		public DMAOrderStatus DMAOrderStatus
		{
			get => _dmaOrderStatus;
			private set { SetProperty(ref _dmaOrderStatus, value); }
		}

		public decimal? KnockoutLevel
		{
			get => _knockoutLevel;
			private set { SetProperty(ref _knockoutLevel, value); }
		}
		
		public string OrderV2StatusName
		{
			get => _orderV2StatusName;
			private set { SetProperty(ref _orderV2StatusName, value); }
		}
		
		public decimal? Quantity
		{
			get => _quantity;
			private set { SetProperty(ref _quantity, value); }
		}

		public IFormattedDecimal FillLevel
		{
			get => _fillLevel;
			private set { SetProperty(ref _fillLevel, value); }
		}

		/// <summary>
		/// A null newItem is ignored. Order id and type are kept, since a refresh is taken to be
		/// for the same order.
		/// </summary>
		public void UpdateItem(IClosedOrderPO newItem)
		{
			if (newItem == null)
				return;

			// The incoming OrderId and OrderType are never compared with this record's own, so the
			// caller must only pass a refresh of the same order. Otherwise the values of two
			// different orders get mixed.
			MarketName = newItem.MarketName;
			UnderlyingAccountType = newItem.UnderlyingAccountType;
			Applicability = newItem.Applicability;
			Status = newItem.Status;
			Direction = newItem.Direction;
			CreatedDateTimeUtc = newItem.CreatedDateTimeUtc;
			// Must come after Direction is set so the label uses the new direction.
			OrderTypeLabel = OrderType.GetOrderTypeLabel(Direction);
			OriginalQuantity = newItem.OriginalQuantity;
			Price = newItem.Price;
			// Unlike the lines around it, this assignment bypasses SetProperty, because
			// FormattedTextMarketName has only a getter.
			_formattedTextMarketName = newItem.FormattedTextMarketName;
			KnockoutLevel = newItem.KnockoutLevel;
			OrderV2StatusName = newItem.OrderV2StatusName;
			// FillLevel, IsDMAOrder and DMAOrderStatus are refreshed here as well.
			FillLevel = newItem.FillLevel;
			IsDMAOrder = newItem.IsDMAOrder;
			DMAOrderStatus = newItem.DMAOrderStatus;
			// Quantity is the nullable raw decimal, separate from the formatted OriginalQuantity
			// copied above, so both must be refreshed to stay in step.
			Quantity = newItem.Quantity;
		}
	}
}
