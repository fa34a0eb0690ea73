using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces
{
    /// <summary>
    /// Describes the content required to display appropriate action confirmation message
    /// </summary>
    public interface IAutoRolloverActionPayload
    {
        /// <summary>
        /// The incoming auto rollover option which contains the relative AR data.  This may be <c>null</c> if AR was not previously enabled.  In this case, a message without AR will be displayed.
        /// </summary>
        IAutoRolloverSelectableTransactionOption AutoRolloverOption { get; }

        /// <summary>
        /// Indicates whether the auto rollover option should be updated.
        /// </summary>
        bool ShouldUpdate { get; }
    }
}
