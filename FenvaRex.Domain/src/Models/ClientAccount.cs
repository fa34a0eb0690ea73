/*
 * Describes one client account as an immutable set of identifiers, a currency, a culture, two
 * boolean flags, a group name and a creation date. A single constructor fixes every value, and
 * each property reads back one field, except MinStopLimitPecentageValue, which has no backing
 * field.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Models.Interfaces;

    public class ClientAccount : IClientAccount
    {
        private readonly long contractId;
        private readonly int clientAccountId;
        private readonly int cultureId;
        private readonly string clientAccountCurrency;
        private readonly long accountOperatorId;
        private readonly long clientTypeId;
        private readonly bool isMiFidRegulator;
        private readonly bool isMetaTrader;
        private readonly long brandParentId;
        private readonly string accountGroupName;
        /// <summary>
        /// Typed as IClientAccountCreationDate, so any implementation of that interface can be
        /// passed in, not only ClientAccountCreationDate. The reference is stored, not copied.
        /// </summary>
        private readonly IClientAccountCreationDate clientAccountCreationDate;
        
        /// <summary>
        /// Arguments are stored as given, with no null or range checks. The ids differ in width:
        /// ClientAccountId and CultureId are int, while the contract, operator, client type and
        /// brand parent ids are long.
        /// </summary>
        public ClientAccount(long contractId, int clientAccountId, int cultureId, string clientAccountCurrency, 
            long accountOperatorId, long clientTypeId, bool isMiFidRegulator, bool isMetaTrader, long brandParentId,
            string accountGroupName, IClientAccountCreationDate clientAccountCreationDate)
        {
            this.contractId = contractId;
            this.clientAccountId = clientAccountId;
            this.cultureId = cultureId;
            this.clientAccountCurrency = clientAccountCurrency;
            this.accountOperatorId = accountOperatorId;
            this.clientTypeId = clientTypeId;
            this.isMiFidRegulator = isMiFidRegulator;
            this.isMetaTrader = isMetaTrader;
            this.brandParentId = brandParentId;
            this.accountGroupName = accountGroupName;
            this.clientAccountCreationDate = clientAccountCreationDate;
        }

        public long ContractId => contractId;

        public int ClientAccountId => clientAccountId;

        public int CultureId => cultureId;

        public string ClientAccountCurrency => clientAccountCurrency;

        public long AccountOperatorId => accountOperatorId;

        public long ClientTypeId => clientTypeId;

        public bool IsMiFidRegulator => isMiFidRegulator;

        public bool IsMetaTrader => isMetaTrader;

        public long BrandParentId => brandParentId;

        public string AccountGroupName => accountGroupName;

        public IClientAccountCreationDate ClientAccountCreationDate => clientAccountCreationDate;

        /// <summary>
        /// The account information the server sends names no such distance, so it is none.
        /// </summary>
        public decimal? MinStopLimitPecentageValue => null;
    }
}
