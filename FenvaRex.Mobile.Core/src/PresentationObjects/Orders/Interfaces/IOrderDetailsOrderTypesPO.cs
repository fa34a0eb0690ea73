using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Orders.Interfaces
{
    /// <summary>
    /// The order types offered on an order's details screen, with the one chosen.
    /// </summary>
    public interface IOrderDetailsOrderTypesPO : ISelectableCollectionItemsHolder<ICollectionItem>, INotifyPropertyChanged, IDisposable
    {
    }
}
