/*
 * Declares RemoveHeightForRow, which takes a row index as an int.
 */
namespace FenvaRex.Mobile.iOS.DataSources.Interfaces
{
    public interface IQuickTransactionTableViewSource
    {
        void RemoveHeightForRow(int row);
    }
}
