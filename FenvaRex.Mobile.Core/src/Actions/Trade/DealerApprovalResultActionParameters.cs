using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// The trade request sent and the server's answer, for the dealer approval check.
    /// </summary>
    public class DealerApprovalResultActionParameters
    {
        public DealerApprovalResultActionParameters(ITradeRequest request, ITradeOrder response)
        {
            Request = request;
            Response = response;
        }

        public ITradeRequest Request { get; }

        public ITradeOrder Response { get; }
    }
}
