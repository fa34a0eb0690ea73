/*
 * Cell contract exposing a single call to refresh the cell.
 */
namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Interfaces
{
    public interface IRefreshableCell
    {
        void RefreshCell();
    }
}
