using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces
{
    /// <summary>
    /// What callers of OpenPositionsMoreMenuAction use of it.
    /// </summary>
    public interface IOpenPositionsMoreMenuAction : IGuardedResultAction<OpenPositionsMoreMenuParams, IActionSheetOption>
    {
    }
}
