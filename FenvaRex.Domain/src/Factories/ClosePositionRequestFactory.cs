/*
 * Builds close-position requests. Create hands every argument, unchanged and in the same order, to
 * a new ClosePositionRequest, and the factory keeps no state, so one instance can serve any number
 * of calls.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.ChangesNotifications;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Factories.Interfaces;

    #endregion

    /// <summary>
    ///     Factory for creating an IClosePositionRequest object
    /// </summary>
    public class ClosePositionRequestFactory : IClosePositionRequestFactory
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClosePositionRequestFactory()
        {
        }

        #endregion Constructors
    

        public IClosePositionRequest Create(IMarket market, Direction direction, int[] positionsIds, decimal quantity, decimal bidPrice, decimal offerPrice, int tradingAccountId, QuoteChange quote, int auditId)
        {
            // No validation happens here; a null or empty positionsIds array, or a zero quantity,
            // reaches the request as given.
            return new ClosePositionRequest(market, direction, positionsIds, quantity, bidPrice, offerPrice, tradingAccountId, quote, auditId);
        }
    }
}
