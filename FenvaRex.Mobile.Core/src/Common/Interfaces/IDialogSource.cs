namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    /// <summary>
    /// What a dialog is presented from (a view, a bar button...); the platforms supply their own
    /// sources, so the core side carries no members.
    /// </summary>
    public interface IDialogSource
    {
    }
}
