using System;
using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Models.Markets;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces
{
    /// <summary>
    /// The buy/sell choice on a market with its prices; screens listen to its Direction.
    /// </summary>
    public interface IMarketDirectionSelectionPO : INotifyPropertyChanged, IDisposable
    {
        Direction Direction { get; set; }

        Direction SelectedDirection { get; }

        /// <summary>
        /// The market whose side is chosen.
        /// </summary>
        FenvaRex.Domain.Models.Interfaces.IMarket Market { get; }

        /// <summary>
        /// Raised when the selection or its prices change.
        /// </summary>
        event PropertyChangedEventHandler OnPropertyChanging;

        /// <summary>
        /// True while the user drags the amount slider (the head sets it).
        /// </summary>
        bool IsDraggingSlider { get; set; }

        /// <summary>
        /// Takes a new price of the market: its status and prices.
        /// </summary>
        void Update(MarketPriceUpdateParam updateParam);
    }
}
