using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Read-only view of an account operator's settings, including the two-factor, FIFO, DMA and
    /// demo-expiry flags that callers branch on.
    /// </summary>
    public interface IAccountOperator
    {
        /// <summary>
        /// The account operator id for which this entity refers
        /// </summary>
        int AccountOperatorId { get; }

        /// <summary>
        /// Indicates if the account operator has its two factor authentication enabled or not
        /// </summary>
        bool Is2FAEnabledAo { get; }

        /// <summary>
        /// Indicates whether a client is NFA enabled or not
        /// </summary>
        bool IsNFAEnabledClient { get; }

        /// <summary>
        /// True if the company is FIFO enabled.
        /// </summary>
        bool IsFifo { get; }

        /// <summary>
        /// 30 is the default value if not set
        /// If the date is set a higher value then overide by 10
        /// </summary>
        long DaysUntilExpiryForDemo { get; }

        /// <summary>
        /// Indicates if the client is a DMA client
        /// </summary>
        bool IsDMAClient { get; }
    }
}
