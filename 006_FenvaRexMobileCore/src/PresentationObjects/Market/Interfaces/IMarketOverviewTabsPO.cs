using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// The tabs of a market's overview screen, with the one shown.
    /// </summary>
    public interface IMarketOverviewTabsPO : ISelectableCollectionItemsHolder<IPOBase>, INotifyPropertyChanged, IDisposable
    {
    }
}
