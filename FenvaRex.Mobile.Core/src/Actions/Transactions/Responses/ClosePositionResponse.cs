using FenvaRex.Mobile.Core.Actions.Transactions.Responses.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Responses
{
    /// <summary>
    /// The outcome of a close of positions.
    /// </summary>
    public class ClosePositionResponse : IClosePositionResponse
    {
        public string FailReason { get; set; }
    }
}
