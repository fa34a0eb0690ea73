namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// An option of a ticket holding one value (the price of an order).
    /// </summary>
    public interface ITransactionOption<T>
    {
        T Value { get; set; }
    }
}
