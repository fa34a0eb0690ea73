using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.States.Messages.Base;
using FenvaRex.Mobile.Core.States.Messages.Interfaces;
using FenvaRex.Mobile.Core.States.Payload.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.MiniTrade.Payload.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.MiniTrade.State.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    /// <summary>
    /// Input pairs a direction with a selection, so the result reflects both.
    /// </summary>
    public class DirectionToButtonSelectedConverter
        : MvxValueConverter<DirectionAndSelection, bool>
    {
    }
}
