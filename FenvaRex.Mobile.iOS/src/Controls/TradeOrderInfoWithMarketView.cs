/*
 * A trade order info view that loads its content from the TradeOrderInfoWithMarketView XIB in
 * every constructor and then styles its title label. The nib is loaded with this view as the
 * owner, which connects the two label outlets. The nib's first top-level view is then added so it
 * fills this view.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Foundation;
using ObjCRuntime;
using UIKit;
using CoreGraphics;
using FenvaRex.Mobile.iOS.ValueConverter;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Analytics;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("TradeOrderInfoWithMarketView"), DesignTimeVisible(true)]
    public class TradeOrderInfoWithMarketView : MvxView
    {
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString ("TradeOrderInfoWithMarketView");
        /// <summary>
        /// The label outlets are private and only the nib load sets them.
        /// </summary>
        [Outlet]
        private CiLabel DetailsLabel { set; get; }
        [Outlet]
        private CiLabel TradeOrderInfoToolbarTitleLabel { set; get; }

        public TradeOrderInfoWithMarketView(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public TradeOrderInfoWithMarketView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public TradeOrderInfoWithMarketView(CGRect frame) : base(frame)
        {
            Initialize();
        }

        private void SetLabelsStyle()
        {
            TradeOrderInfoToolbarTitleLabel.Style = UILibrary.Constants.CiLabelStyleRawValues.TradeTopBarTicketMarketNameTitle;
        }

        private void Initialize()
        {
            var xibContents = NSBundle.MainBundle.LoadNib("TradeOrderInfoWithMarketView", this, null);
            var nibView = Runtime.GetNSObject(xibContents.ValueAt(0));
            this.AddSubviewFillParent((UIView)nibView);
            Bind();

            // This must come after the nib load, because only the load connects the title label
            // outlet.
            SetLabelsStyle();
        }

        private void Bind()
        {

        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
