namespace FenvaRex.Mobile.Core.Property.Interfaces
{
    /// <summary>
    /// A screen that shows why a transaction on the current trading account failed.
    /// </summary>
    public interface ITransactionFailureProperties
    {
    }
}
