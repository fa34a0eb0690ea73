using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Read-only view of a client account, linking it to its contract, operator, culture and brand.
    /// </summary>
    public interface IClientAccount
    {
        /// <summary>
        /// The contract the account is under.
        /// </summary>
        long ContractId { get; }

        /// <summary>
        /// The client account id for which this entity refers
        /// </summary>
        int ClientAccountId { get; }

        /// <summary>
        /// Culture used for this client's language and formatting.
        /// </summary>
        int CultureId { get; }

        /// <summary>
        /// Currency code in which the account is held.
        /// </summary>
        string ClientAccountCurrency { get; }

        /// <summary>
        /// Operator that manages this client account.
        /// </summary>
        long AccountOperatorId { get; }

        /// <summary>
        /// Client type that classifies this account.
        /// </summary>
        long ClientTypeId { get; }

        /// <summary>
        /// True if the client account is MiFID regulated
        /// </summary>
        bool IsMiFidRegulator { get; }

        /// <summary>
        /// Returns true if it is a MetaTrader client.
        /// </summary>
        bool IsMetaTrader { get; }

        /// <summary>
        /// The brand id for the account
        /// </summary>
        long BrandParentId { get; }

        /// <summary>
        /// Multi account support.
        /// </summary>
        string AccountGroupName { get; }

        /// <summary>
        /// The date when the account is created.
        /// </summary>
        IClientAccountCreationDate ClientAccountCreationDate { get; }

        /// <summary>
        /// The least distance of the account's stops and limits from the price, in percent; none when the account sets none.
        /// </summary>
        decimal? MinStopLimitPecentageValue { get; }
    }
}
