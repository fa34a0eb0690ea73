namespace FenvaRex.Mobile.Core.Property.Interfaces
{
    /// <summary>
    /// A ticket that asks the dealer for a quote: the quote action marks its run as completed, stops the
    /// ticket's loading on the first quote change and writes the countdown into its error text.
    /// </summary>
    public interface IQuoteProperties
    {
        bool IsQuotingInProgress { get; }

        bool ExecutionCompleted { set; }

        string TradeErrorText { set; }

        void StopLoading();
    }
}
