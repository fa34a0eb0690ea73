/*
 * Provides the header row of a market table, with Market, Buy and Sell labels over a tinted
 * background and a separator. After the nib connects the outlets, AwakeFromNib right-aligns the
 * price labels, sets the colours and gives each label an accessibility identifier.
 */
using System;
using System.Drawing;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Util;
using FenvaRex.Mobile.Libs.Miscellaneous;
using Foundation;
using MvvmCross.Extensions;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    [Register("MarketTableHeaderView")]
    public class MarketTableHeaderView : MvxView
    {
        public MarketTableHeaderView(RectangleF bounds)
            : base(bounds)
        {
        }

        public MarketTableHeaderView(IntPtr handle)
            : base(handle)
        {
        }

        public MarketTableHeaderView()
        {
            XibLoad();
        }

        /// <summary>
        /// StyleViews runs before ApplyBindings, and both run only after base.AwakeFromNib, because
        /// they dereference the outlets the nib connects.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            StyleViews();
            ApplyBindings();
        }

        void StyleViews()
        {
            BuyLabel.TextAlignment = UITextAlignment.Right;
            SellLabel.TextAlignment = UITextAlignment.Right;

            BackgroundView.BackgroundColor = CiColors.ContentHeaderBackground;
            SeparatorView.BackgroundColor = CiColors.DividingLine;
        }

        void ApplyBindings()
        {
            // for tests only
            foreach (var view in new CiLabel[] { BuyLabel, MarketLabel, SellLabel })
            {
                // The identifier is built from the label text at wake time, so a label reading
                // "Buy" becomes "HeaderCellBuy". Text changed later does not update it.
                view.AccessibilityIdentifier = "HeaderCell" + view.Text;
            }
        }

        void XibLoad()
        {
            // The parameterless constructor runs this. The null-conditional skips the call when
            // BackgroundView is not connected.
            BackgroundView?.SetSeparator();
        }

        [Outlet]
        UIView BackgroundView { get; set; }

        [Outlet]
        CiLabel BuyLabel { get; set; }

        [Outlet]
        CiLabel MarketLabel { get; set; }

        [Outlet]
        CiLabel SellLabel { get; set; }

        [Outlet]
        UIView SeparatorView { get; set; }

        /// <summary>
        /// Each outlet is disposed if it is present and then set to null.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            BackgroundView?.Dispose();
            BackgroundView = null;

            BuyLabel?.Dispose();
            BuyLabel = null;

            MarketLabel?.Dispose();
            MarketLabel = null;

            SellLabel?.Dispose();
            SellLabel = null;

            SeparatorView?.Dispose();
            SeparatorView = null;
        }
    }
}
