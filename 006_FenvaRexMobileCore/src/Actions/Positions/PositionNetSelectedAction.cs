using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    /// <summary>
    /// Handles selecting a grouped position row on the positions screen, expanding or collapsing
    /// its positions.
    /// </summary>
    public class PositionNetSelectedAction : GuardedDataContextAction<IPositionsViewModel, IPositionsAggregatePO>, IPositionNetSelectedAction
    {
        /// <summary>
        /// Sets the same expanded state on every position in the list, changing the objects in
        /// place.
        /// </summary>
        private static void SetExpanded(List<IPositionPO> positions, bool isExpanded)
        {
            positions.ForEach((x) => x.IsExpanded = isExpanded);
        }
    }
}
