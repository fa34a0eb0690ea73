namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A transaction option the user can switch on or off (SelectableTransactionOption).
    /// </summary>
    public interface ISelectableTransactionOption
    {
        bool IsSelected { get; set; }
    }
}
