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
    }
}
