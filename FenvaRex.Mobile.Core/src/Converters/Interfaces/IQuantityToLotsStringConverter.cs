namespace FenvaRex.Mobile.Core.Converters.Interfaces
{
    /// <summary>
    /// Turns a quantity into its lots text; injected into the transaction details converters.
    /// </summary>
    public interface IQuantityToLotsStringConverter
    {
    }
}
