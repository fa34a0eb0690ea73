/*
 * Builds research menu items and returns them synchronously as a list of IMenuItemPO.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ITradingCentralResearchService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<IMenuItemPO> GetTradingCentralMenuItems();
    }
}
