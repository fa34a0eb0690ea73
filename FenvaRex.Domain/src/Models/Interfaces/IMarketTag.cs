/*
 * A named, weighted tag whose Children hold further tags, forming a tree.
 */
using FenvaRex.Domain.ChangesNotifications;
using System.Collections.Generic;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IMarketTag
	{
		int MarketTagId { get; }
		string Name { get; }
		int? Weighting { get; }
		IList<IMarketTag> Children { get; }
	}
}
