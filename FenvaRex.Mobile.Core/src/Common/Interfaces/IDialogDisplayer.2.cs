namespace FenvaRex.Mobile.Core.Common.Interfaces;

public interface IDialogDisplayer
{
    /// <summary>
    /// Maps any dialog kind to the source that displays it.
    /// </summary>
    IDialogSource GetDialogSource(IDialogBase dialog);
}
