namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2
{
    using Base;

    /// <summary>
    /// Amends an existing stop or limit order; type and direction stay as they were.
    /// </summary>
    public interface IStopLimitOrderUpdateRequestV2 :
        IStopLimitOrderCreateUpdateRequestV2Base
    {
        /// <summary>
        /// Identifier of the order being amended.
        /// </summary>
        long OrderId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Data of the amend request as sent; null when it was not kept.
        /// </summary>
        object RequestData { get; }

        /// <summary>
        /// Levels the order had before the amendment; null when unknown.
        /// </summary>
        IStopLimitOrderPreAmendDetail PreAmendDetail { get; }
    }

    public interface IStopLimitOrderPreAmendDetail
    {
        decimal StopLevel { get; }
        decimal LimitLevel { get; }
    }
}
