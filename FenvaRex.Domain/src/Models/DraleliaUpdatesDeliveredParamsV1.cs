using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Stores the caller's list itself, not a copy, so later changes to that list show through
    /// TradingAccountIds; null and duplicate ids are accepted.
    /// </summary>
    public class DraleliaUpdatesDeliveredParamsV1 : IDraleliaUpdatesDeliveredParams
    {
        private readonly IList<int> _tradingAccountIds;

        /// <summary>
        /// The trading accounts associated with this params instance
        /// </summary>
        public IList<int> TradingAccountIds { get { return _tradingAccountIds; } }

        /// <summary>
        /// Only stored; its values and their meaning belong to the DraleliaUpdateAffectedPages
        /// enum.
        /// </summary>
        private readonly DraleliaUpdateAffectedPages _affectedPages;

        /// <summary>
        /// The user pages that are affected by the update
        /// </summary>
        public DraleliaUpdateAffectedPages AffectedPages { get { return _affectedPages; } }

        public DraleliaUpdatesDeliveredParamsV1(IList<int> tradingAccountIds, DraleliaUpdateAffectedPages affectedPages)
        {
            _tradingAccountIds = tradingAccountIds;
            _affectedPages = affectedPages;
        }

    }

    /// <summary>
    /// Carries the changes themselves rather than account ids and pages; the class constraint
    /// requires TChange to be a reference type.
    /// </summary>
    public class DraleliaUpdatesDeliveredParamsV2<TChange> : IDraleliaUpdatesDeliveredParams
        where TChange : class
    {
        private readonly IList<TChange> _collectionChanges;

        /// <summary>
        /// The collection changes associated with this params instance
        /// </summary>
        public IList<TChange> CollectionChanges { get { return _collectionChanges; } }

        /// <summary>
        /// Keeps the given list as is: a null or empty list is stored without complaint.
        /// </summary>
        public DraleliaUpdatesDeliveredParamsV2(IList<TChange> collectionChanges)
        {
            _collectionChanges = collectionChanges;
        }
    }


    /// <summary>
    /// Single-account form of the undelivered parameter, unlike the delivered V1 which takes a list
    /// of accounts.
    /// </summary>
    public class DraleliaUpdatesUndeliveredParameterV1 : IDraleliaUpdatesUndeliveredParameter
    {
        private readonly int _tradingAccountId;

        /// <summary>
        /// The trading account associated with this params instance
        /// </summary>
        public int TradingAccountId { get { return _tradingAccountId; } }

        private readonly DraleliaUpdateAffectedPages _affectedPages;

        /// <summary>
        /// The user pages that are affected by the update
        /// </summary>
        public DraleliaUpdateAffectedPages AffectedPages { get { return _affectedPages; } }

        public DraleliaUpdatesUndeliveredParameterV1(int tradingAccountId, DraleliaUpdateAffectedPages affectedPages)
        {
            _tradingAccountId = tradingAccountId;
            _affectedPages = affectedPages;
        }
    }


    /// <summary>
    /// Carries only the affected pages, with no account id at all.
    /// </summary>
    public class DraleliaUpdatesUndeliveredParameterV2 : IDraleliaUpdatesUndeliveredParameter
    {
        private readonly DraleliaUpdateAffectedPages _affectedPages;

        /// <summary>
        /// The user pages that are affected by the update
        /// </summary>
        public DraleliaUpdateAffectedPages AffectedPages { get { return _affectedPages; } }

        public DraleliaUpdatesUndeliveredParameterV2(DraleliaUpdateAffectedPages affectedPages)
        {
            _affectedPages = affectedPages;
        }
    }

}
