/*
 * Maps each order status reason code to a fixed array of numeric codes. The static constructor
 * builds the table once, before first use, and the instance indexer reads that shared table.
 */
namespace FenvaRex.Domain.Constants
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Enums;

    public class OrderStatusReasonCodes
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderStatusReasonCodes()
        {

        }

        public static readonly IReadOnlyDictionary<OrderStatusReasonCode, int[]> OrderStatusDictionary;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static OrderStatusReasonCodes()
        {
            OrderStatusDictionary = new Dictionary<OrderStatusReasonCode, int[]>
            {
                { OrderStatusReasonCode.NEY, new[] { 911 } },
                { OrderStatusReasonCode.IOU, new[] { 606 } },
                { OrderStatusReasonCode.MCA, new[] { 732 } },
                { OrderStatusReasonCode.FTD, new[] { 905 } }
            };
        }
        
        /// <summary>
        /// Reads the static table, so any code other than the four listed throws
        /// KeyNotFoundException. The array returned is the stored one, so writing to it changes the
        /// result for every later caller.
        /// </summary>
        public int[] this[OrderStatusReasonCode key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => OrderStatusDictionary[key];
        }
        
    }
}
