using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets.Interfaces
{
    /// <summary>
    /// The data context is the search view model, and the parameter is the search query.
    /// </summary>
    public interface ISearchMarketsAction : IGuardedDataContextAction<ISearchMarketsViewModel, string>
    {
        /// <summary>
        /// Lets callers check a query before running a search with it.
        /// </summary>
        bool CanExecute(string searchQuery);

        void Cancel();

        /// <summary>
        /// Searches markets for the query under the filter settings and returns them as rows.
        /// </summary>
        Task<ICiObservableCollection<IMarketPO>> Run(string searchQuery, IFilterSettings settings);
    }
}
