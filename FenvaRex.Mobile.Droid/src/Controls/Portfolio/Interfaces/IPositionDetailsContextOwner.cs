/*
 * Lets a control expose a readable and settable position-details summary data context.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Droid.Controls.Portfolio.Interfaces
{
    interface IPositionDetailsContextOwner
    {
        IPositionDetailsV2SummaryPO DataContext { get; set; }
    }
}
