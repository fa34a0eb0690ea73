/*
 * Cell contract with one hook, HandleRequestedHeightsGetCell, for cells of varying height.
 */
namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Interfaces
{
    public interface IVolatileHeightTableViewCell
    {
        void HandleRequestedHeightsGetCell();
    }
}
