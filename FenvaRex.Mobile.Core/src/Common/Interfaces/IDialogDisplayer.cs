/*
 * Returns a dialog source for a given dialog.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public interface IDialogDisplayer
    {
        IDialogSource GetDialogSource(IDialogBase dialog);
    }
}
