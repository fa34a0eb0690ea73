using System;
using SOLRIRO.Common;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Domain.Adapter.Models
{
    /// <summary>
    ///  Contains all Dralelia undelivered orders common properties
    /// </summary>
    public abstract class DraleliaUndeliveredOrderData : IDraleliaUndeliveredOrderData
    {
        [SourceTrace]
        protected DraleliaUndeliveredOrderData(string uniqueId, DateTime apiResponseTime)
        {
            UniqueId = uniqueId;
            ApiResponseTime = apiResponseTime;
        }
        /// <summary>
        /// Gets the unique keyVersion
        /// </summary>
        public string UniqueId { [SourceTrace] get; }
        /// <summary>
        /// Gets the api order created time
        /// </summary>
        public DateTime ApiResponseTime { [SourceTrace] get; }
    }
    /// <summary>
    /// This class works as data holder for DraleliaUndeliveredOrder V1
    /// </summary>
    public class DraleliaUndeliveredOrderV1Data : DraleliaUndeliveredOrderData
    {
        [SourceTrace]
        public DraleliaUndeliveredOrderV1Data(string uniqueId, DateTime apiResponseTime, int tradingAccountId, OrderStatus status)
            : base(uniqueId, apiResponseTime)
        {
            TradingAccountId = tradingAccountId;
            Status = status;
        }

        /// <summary>
        /// Gets the trading account id
        /// </summary>
        public int TradingAccountId { [SourceTrace] get; }
        /// <summary>
        /// Gets the status of order
        /// </summary>
        public OrderStatus Status { [SourceTrace] get; }
    }

    /// <summary>
    /// This class works as data holder for DraleliaUndeliveredOrder V2
    /// </summary>
    public class DraleliaUndeliveredOrderV2Data : DraleliaUndeliveredOrderData
    {
        [SourceTrace]
        public DraleliaUndeliveredOrderV2Data(string uniqueId, DateTime apiResponseTime, PlaceOrderStatus status, OrderOperationType orderOperationType)
            : base(uniqueId, apiResponseTime)
        {
            Status = status;
            OrderOperationType = orderOperationType;
        }

        /// <summary>
        /// Gets the status of order
        /// </summary>
        public PlaceOrderStatus Status { [SourceTrace] get; }
        /// <summary>
        /// Gets Operation Type
        /// </summary>
        public OrderOperationType OrderOperationType { [SourceTrace] get; }
    }
}
