using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets.Interfaces
{
    /// <summary>
    /// What callers of PrepareMarketAnalysisAction use of it.
    /// </summary>
    public interface IPrepareMarketAnalysisAction : IGuardedDataContextAction<IMarketAnalysisViewModel>
    {
    }
}
