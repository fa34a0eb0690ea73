using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of CancelQuoteWithSnackbarAction use of it.
    /// </summary>
    public interface ICancelQuoteWithSnackbarAction : IGuardedDataContextAction<IQuoteHandler>
    {
    }
}
