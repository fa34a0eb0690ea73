/*
 * Supplies the client-account part of a table's identity: a subclass passes an account id, and
 * GroupName joins the item-name prefix and that id, which the base Id then appends to the adapter
 * name.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.Constants;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Base for tables keyed by a client account; the id is fixed at construction.
    /// </summary>
    public abstract class ClientAccountLsTableSubscriptionDataBase : LsTableSubscriptionDataBase, IClientAccountLsTableSubscriptionData
    {
        private readonly int _clientAccountId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ClientAccountLsTableSubscriptionDataBase(int clientAccountId)
        {
            _clientAccountId = clientAccountId;
        }

        public int ClientAccountId { [MethodImpl(MethodImplOptions.NoInlining)]get => _clientAccountId; }

        /// <summary>
        /// For account 42 with adapter ORDERS this gives prefix.42 and Id ORDERS_prefix.42, where
        /// prefix is SubscriptionConstants.ItemNamePrefix.
        /// </summary>
        public override string GroupName { [MethodImpl(MethodImplOptions.NoInlining)]get => $"{SubscriptionConstants.ItemNamePrefix}.{_clientAccountId}"; }
    }
}
