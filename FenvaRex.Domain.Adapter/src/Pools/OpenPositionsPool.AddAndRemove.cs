/*
 * Keeps the open positions in step with incoming changes while connected: adds and in-place
 * updates go through AddAndPerformTasks with LoadRelatedData, and a removal drops each duplicate
 * of a position before the position itself. Unloading a position's related data is handed to the
 * stop-limit order pool.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using SOLRIRO.FenvaRex.Common;
using System.Collections.Generic;

namespace FenvaRex.Domain.Adapter.Pools
{
	/// <summary>
	/// Members of another version of the pool (connection state, related data, add/remove
	/// overrides of a collection pool base); kept out of the build.
	/// </summary>
	public partial class OpenPositionsPool
	{
		public override async Task Add(IPosition updatedElement)
		{
			// While disconnected the change is dropped, not queued; the list overload and
			// UpdateWithNewValue check the same way.
			if (IsConnected == false)
				return;

			await AddAndPerformTasks(updatedElement, LoadRelatedData);
		}

		public override async Task Add(IList<IPosition> newItems)
		{
			if (IsConnected == false)
				return;

			await AddAndPerformTasks(newItems, LoadRelatedData);
		}


		public override async Task Remove(IPosition itemToRemove, IPosition updatedVersionOfElement)
		{
			if (itemToRemove == null)
				return;

			// Duplicates go first, each through base.Remove, looping over a ToList copy so the
			// loop does not walk the live list while its elements are removed.
			if (itemToRemove.Duplicates != null)
				foreach (var duplicatedElement in itemToRemove.Duplicates.ToList())
					await base.Remove(duplicatedElement);

			await base.Remove(itemToRemove, updatedVersionOfElement);
		}

		public override async Task Remove(int itemGuid, IPosition updatedVersionOfElement)
		{
			var itemToRemove = base[itemGuid]; ;

			// When the base indexer gives null for this id, nothing is removed.
			if (itemToRemove == null)
				return;

			if (itemToRemove.Duplicates != null)
				foreach (var duplicatedElement in itemToRemove.Duplicates.ToList())
					await base.Remove(duplicatedElement);

			await base.Remove(itemToRemove, updatedVersionOfElement);
		}

		public void UpdateWithNewValue(IPosition position)
		{
			if (IsConnected == false)
				return;

			// Started without awaiting, so this returns before the update has finished.
			_ = AddAndPerformTasksForExistingItems(position, LoadRelatedData);
		}

		public override void UnLoadRelatedData(IPosition elementToAdd)
		{
			_ServiceProvider.Pools.StopLimitOrderPool.UnLoadRelatedData(elementToAdd);
		}

		void LoadRelatedData(ICollection<IPosition> openPositions)
		{
		}
	}
}
