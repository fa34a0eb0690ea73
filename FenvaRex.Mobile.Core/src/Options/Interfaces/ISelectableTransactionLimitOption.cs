using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A stop or limit on a trade or order, given as a price, in points or as a profit/loss amount
    /// (SelectableTransactionLimitOption).
    /// </summary>
    public interface ISelectableTransactionLimitOption : ITransactionOption, ISelectableTransactionOption, ISubscriber, IStopLimitProperties, IDirtyStateOwner
    {
        new IMarket Market { get; }

        new Direction Direction { get; set; }

        decimal? Quantity { get; set; }

        int? OrderId { get; set; }

        new bool IsSelected { get; set; }

        bool Selected { get; set; }

        decimal? PriceValue { get; set; }

        decimal? PointsValue { get; set; }

        decimal? ProfitLossValue { get; set; }

        new decimal? OrderPrice { get; set; }

        string Error { get; }

        bool IsFilledInProperly { get; }

        bool IsPriceSelected { get; set; }

        bool IsPointsSelected { get; set; }

        bool IsProfitLossSelected { get; set; }

        /// <summary>
        /// The option stands for an existing stop/limit order that the user turned off.
        /// </summary>
        bool IsCancelSelected { get; }

        /// <summary>
        /// The option stands for an existing stop/limit order that the user changed.
        /// </summary>
        bool IsUpdateSelected { get; }

        void ResetInitialValues();

        /// <summary>
        /// Runs the option's rule again; true when the option is filled in properly.
        /// </summary>
        bool Validate();

        void ClearPriceValues();

        /// <summary>
        /// Works the option's values out again and checks it against the new price.
        /// </summary>
        void UpdateMarketPrice(MarketPrice marketPrice);

        decimal? LowerProfitLimitPrice { get; set; }

        decimal? LowerLossLimitPrice { get; set; }

        decimal? StopLossPrice { get; set; }
    }
}
