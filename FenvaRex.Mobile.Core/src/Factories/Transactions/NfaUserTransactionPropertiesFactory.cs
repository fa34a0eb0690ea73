/*
 * The constructor takes no services and sets no state, so instances can be created without any
 * dependencies.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class NfaUserTransactionPropertiesFactory : INfaUserTransactionPropertiesFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NfaUserTransactionPropertiesFactory()
        {
        }
    }
}
