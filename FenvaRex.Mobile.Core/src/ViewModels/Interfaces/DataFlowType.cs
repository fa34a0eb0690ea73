namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The flow a transaction screen was opened in.
    /// </summary>
    public enum DataFlowType
    {
        CreateOrderTicketWithQuoteFlow
    }
}
