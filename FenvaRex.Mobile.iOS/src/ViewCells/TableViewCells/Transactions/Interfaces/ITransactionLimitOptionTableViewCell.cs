/*
 * Cell contract to mark focus requests as ignored and to reset the cell.
 */
namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces
{
    public interface ITransactionLimitOptionTableViewCell
    {
        void SetIgnoreRequestForFocus();
        void Reset();
    }
}
