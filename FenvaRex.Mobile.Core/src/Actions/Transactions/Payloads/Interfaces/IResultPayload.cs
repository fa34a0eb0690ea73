/*
 * Reports whether an operation succeeded, along with an accompanying message.
 */
namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces
{
    public interface IResultPayload
    {
        bool Successful { get; }
        string Message { get; }
    }
}
