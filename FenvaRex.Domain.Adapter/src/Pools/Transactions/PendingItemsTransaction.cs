/*
 * Holds per-trading-account item lists fetched ahead of a refresh commit; a null dictionary is
 * rejected and the same instance is handed back through `Items`.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.Transactions
{
	public class PendingItemsTransaction<T> : IPendingItemsTransaction<T>
	{
		private readonly IDictionary<int, IList<T>> _items;

		#region C-tor
		public PendingItemsTransaction(IDictionary<int, IList<T>> items)
		{
			if (items == null) throw new ArgumentNullException(nameof(items));

			_items = items;
		}
		#endregion

		public IDictionary<int, IList<T>> Items => _items;
	}
}
