/*
 * Immutable holder for two account ids and a MetaTrader-client flag, filled in the constructor and
 * read through get-only properties. No validation is done, so zero or negative ids pass through
 * unchanged.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Analytics.Data
{
    public class ClientAndOperatorIdInformation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientAndOperatorIdInformation(int clientAccountId, int accountOperatorId, bool isMetaTraderClient)
        {
            ClientAccountId = clientAccountId;
            AccountOperatorId = accountOperatorId;
            IsMetaTraderClient = isMetaTraderClient;
        }

        public int ClientAccountId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public int AccountOperatorId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool IsMetaTraderClient { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
