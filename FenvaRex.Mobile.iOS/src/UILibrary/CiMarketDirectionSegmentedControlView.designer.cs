// WARNING
//
// This file has been generated automatically by Visual Studio from the outlets and
// actions declared in your storyboard file.
// Manual changes to this file will not be maintained.
//
using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    partial class CiMarketDirectionSegmentedControlView
    {
        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIKit.UIView BottomBarrier { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIKit.UIView ButtonDividerView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiDirectionButton BuyButton { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel BuyLabel { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        NSLayoutConstraint BuySellContainerHeightConstraint { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiView BuySellViewContainer { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel BuyValue { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIKit.UIView BuyView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIKit.UIView ContentView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiMarketStatusView MarketStatusContainer { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIKit.UIImageView MarketStatusImageView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel MarketStatusLabel { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiDirectionButton SellButton { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel SellLabel { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel SellValue { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIKit.UIView SellView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel SpreadValueLabel { get; set; }
        
        void ReleaseDesignerOutlets ()
        {
        }
    }
}
