/*
 * Gives trade order details code the constraint layout to animate, the summary label container and
 * the stop-loss/take-profit label. It also supplies the ids of the accordion, top trade info and
 * summary segment containers.
 */
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface ITradeOrderDetailsControlsHolder
    {
        ConstraintLayout ConstraintLayoutForAnimation { get; }
        MvxFrameControl TradeOrderSummaryLabelsContainer { get; }
        CiTextView StopLossTakeProfitLabel { get; }
        int AccordionsContainerId { get; }
        int TopOrderTradeInfoContainerId { get; }
        int TradeOrderSummarySegmentsContainerId { get; }
    }
}
