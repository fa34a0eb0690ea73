using FenvaRex.Mobile.Core.Property.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Combines quote properties with resetting, so a quote handler can be cleared through
    /// ResetValues.
    /// </summary>
    public interface IQuoteHandler : IQuoteProperties, IResettableViewModel
    {
        void CancelQuoteWithSnackbar();

        /// <summary>
        /// Cancels the running quote as the cancel button does.
        /// </summary>
        Task CancelQuoteButtonAsync();

        /// <summary>
        /// The text that tells the user what became of the quote.
        /// </summary>
        string GetMessageFromQuote();
    }
}
