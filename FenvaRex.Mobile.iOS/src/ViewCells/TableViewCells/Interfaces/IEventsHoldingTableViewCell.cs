/*
 * Cell contract to attach and detach its event handlers on demand.
 */
namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Interfaces
{
    public interface IEventsHoldingTableViewCell
    {
        void AttachEvents();
        void DetachEvents();
    }
}
