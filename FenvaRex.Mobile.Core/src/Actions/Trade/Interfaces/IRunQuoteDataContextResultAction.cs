using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of RunQuoteDataContextResultAction use of it.
    /// </summary>
    public interface IRunQuoteDataContextResultAction : IGuardedDataContextResultAction<IQuoteProperties, IQuote, ITradeErrorPO>
    {
    }
}
