namespace FenvaRex.Mobile.Core.Actions.Transactions.Responses.Interfaces
{
    /// <summary>
    /// The outcome of a close of positions, with the reason it failed for, if it did.
    /// </summary>
    public interface IClosePositionResponse
    {
        string FailReason { get; set; }
    }

    public static class ClosePositionResponseExtensions
    {
        /// <summary>
        /// The response, marked failed for the reason.
        /// </summary>
        public static TResponse SetFail<TResponse>(this TResponse response, string failReason)
            where TResponse : IClosePositionResponse
        {
            response.FailReason = failReason;
            return response;
        }
    }
}
