/*
 * Describes the server's answer to a trade instruction. It gives numeric status and reason codes
 * with translated text, the resulting orders, quote and actions, and flags for open, closed,
 * cancelled or accepted outcomes. The three dealer-approval members default to null, so an
 * implementer that does not override them reports no approval. HandleDealerApprovalOnClose is a
 * cancellable async step that returns a list of order changes.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.ChangesNotifications;
    using System.Collections.Generic;

    using System.Threading;
    using System.Threading.Tasks;

    public interface ITradeOrder
    {
        int Status { get; }
        int StatusReason { get; }
        int OrderId { get; }
        string ErrorMessage { get; }      

        IList<IOrderDetails> Orders { get; }
        IQuote Quote { get; }
        IList<IOrderAction> Actions { get; }

        string StatusTranslated { get; }
        string InstructionStatusReasonTranslated { get; }
        string InstructionStatusReasonDescription { get; }

        bool IsOpen { get; }
        bool IsSuccessfullyClosed { get; }
        bool IsSuccessfullyCancelled { get; }
        bool IsAccepted { get; }

        // The dealer-approval answer; the trading server sends none for trades that need no approval.
        decimal? PriceSlippage => null;
        int? ApprovalResponseId => null;
        int? ApprovalResponseReasonId => null;

        Task<IList<OrdersChange>> HandleDealerApprovalOnClose(CancellationToken ct);
    }
}
