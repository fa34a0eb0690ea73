/*
 * Wraps a fetched margin so it can be applied later as a pending transaction; a null margin throws
 * at construction and the instance is returned unchanged.
 */
using System;
using System.Diagnostics.Contracts;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.Transactions
{
	public class PendingMarginTransaction : IPendingMarginTransaction
	{
		private readonly IMargin _margin;

		#region C-tor
		public PendingMarginTransaction(IMargin margin)
		{
			if (margin == null) throw new ArgumentNullException(nameof(margin));

			_margin = margin;
		}
		#endregion

		public IMargin Margin { get { return _margin; } }
	}
}
