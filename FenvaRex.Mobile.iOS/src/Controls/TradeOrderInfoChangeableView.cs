/*
 * A container view whose content comes from the TradeOrderInfoChangeableView XIB. Every
 * constructor loads that XIB and adds its first top-level view so it fills this view. Because the
 * load uses this view as the owner, it calls the two outlet setters, which keep the plain trade
 * order info view and the market variant in fields.
 */
using System;
using System.Drawing;

using Foundation;
using ObjCRuntime;
using UIKit;
using CoreGraphics;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.Schemes.Infos.Message;
using FenvaRex.Mobile.Core.ValueConverter;
using FenvaRex.Mobile.Core.Enums.TradingTicket;
using FenvaRex.Mobile.Core.Schemes.Infos.Button;
using FenvaRex.Mobile.Core.ViewModels.TradingTicket.PresentationPresets;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("TradeOrderInfoChangeableView")]
    public class TradeOrderInfoChangeableView : MvxView
    {
        private TradeOrderInfoView _tradeOrderInfoView;

        private TradeOrderInfoWithMarketView _tradeOrderInfoWithMarketView;

        public static readonly UINib Nib;
        /// <summary>
        /// Holds the same name as the nib and the registered class.
        /// </summary>
        public static readonly NSString Key = new NSString ("TradeOrderInfoChangeableView");

        public TradeOrderInfoChangeableView(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public TradeOrderInfoChangeableView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public TradeOrderInfoChangeableView(CGRect frame) : base(frame)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Passing this view as the owner is what connects the outlet properties during the
            // load. The cast requires the first top-level object to be a UIView.
            var xibContents = NSBundle.MainBundle.LoadNib("TradeOrderInfoChangeableView", this, null);
            var nibView = Runtime.GetNSObject(xibContents.ValueAt(0));
            this.AddSubviewFillParent((UIView)nibView);
            Bind();
        }


        private void Bind()
        {

        }

        #region Large
        /// <summary>
        /// This property is write-only: the nib load sets it, and the value is kept in the field.
        /// </summary>
        [Outlet]
		private TradeOrderInfoView TradeOrderInfoView {
			set { _tradeOrderInfoView = value; }
		}

        [Outlet]
        private TradeOrderInfoWithMarketView TradeOrderInfoWithMarketView {
            set { _tradeOrderInfoWithMarketView = value; }
        }
        #endregion

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
