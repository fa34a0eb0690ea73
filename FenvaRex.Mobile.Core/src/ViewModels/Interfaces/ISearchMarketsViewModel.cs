using System.Collections.Generic;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using Reactive.Bindings;
using SOLRIRO.ModularisationBucket.ActionParams;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The markets search screen as its actions see it: the typed term, the filters, the rows shown
    /// and the results the search action publishes.
    /// </summary>
    public interface ISearchMarketsViewModel : IViewModelBase
    {
        string SearchText { get; }

        IFilterSettings Settings { get; }

        ICiObservableCollection<IMarketPO> Items { get; set; }

        ReactiveProperty<List<ISearchMarketPO>> SearchMarkets { get; set; }

        void UpdateConnectivityStatus(bool isRetrying);
    }
}
