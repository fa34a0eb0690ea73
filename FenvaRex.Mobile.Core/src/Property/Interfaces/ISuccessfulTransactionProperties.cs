namespace FenvaRex.Mobile.Core.Property.Interfaces
{
    /// <summary>
    /// A screen that shows the transaction it placed on the current trading account.
    /// </summary>
    public interface ISuccessfulTransactionProperties
    {
    }
}
