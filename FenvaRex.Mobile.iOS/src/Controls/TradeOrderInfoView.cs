/*
 * A panel loaded from a nib that shows when an order was created, the order's reference, and fixed
 * captions. The creation date arrives as a string through TradeCreatedLocalDate, which rewrites
 * its label and sets the row's height. The order reference is bound from an IOrder data context.
 * Initialize styles the four labels and then sets up that binding. Both steps touch outlets, so
 * they need the nib's outlets to be connected first.
 */
namespace FenvaRex.Mobile.iOS.Controls
{
    using System;
    using System.Drawing;
    using FenvaRex.Mobile.Core.Options.Interfaces;
    using FenvaRex.Mobile.iOS.Extensions;
    using FenvaRex.Mobile.iOS.UILibrary;
    using CoreGraphics;
    using Foundation;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding.Views;
    using UIKit;

    [Register(nameof(TradeOrderInfoView))]
    public class TradeOrderInfoView : MvxView
    {
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(TradeOrderInfoView));

        private string _tradeCreatedLocalDate;

        public string TradeCreatedLocalDate
        {
            set
            {
                _tradeCreatedLocalDate = value;

                // HasValue is this project's string extension. A null date counts as no value
                // because of the null-conditional and the false fallback.
                var hasValue = _tradeCreatedLocalDate?.HasValue() ?? false;
                // For a null or valueless date, hasValue is false. The text then reads "Created
                // at:  n/a", and the next line sets the height constant to 0.
                CratedAtLabel.Text = $"Created at:  {(hasValue ? _tradeCreatedLocalDate : "n/a")}";
                // With a value, the row is exactly one line tall, using the label's own
                // single-line height.
                HeightCreatedAtConstraint.Constant = hasValue ? CratedAtLabel.SingleLineHeight : 0;
            }
        }

        #region Outlets
#pragma warning disable 0169, 0414
        [Outlet]
        private CiLabel CratedAtLabel { get; set; }
        [Outlet]
        private NSLayoutConstraint HeightCreatedAtConstraint { get; set; }
        [Outlet]
        private CiLabel OrderIDLabel { get; set; }
        [Outlet]
        private CiLabel OrderIDValue { get; set; }
        [Outlet]
        private CiLabel TradeConfirmation { get; set; }
#pragma warning restore 0169, 0414
        #endregion

        public TradeOrderInfoView(RectangleF bounds) : base(bounds)
        {
        }

        public TradeOrderInfoView(IntPtr handle) : base(handle)
        {
        }

        public TradeOrderInfoView(CGRect frame) : base(frame)
        {
        }

        /// <summary>
        /// The three caption labels share the secondary style, while the order reference value gets
        /// the secondary value style.
        /// </summary>
        private void SetLabelsStyle()
        {
            CratedAtLabel.StyleId = CiLabelStyle.SecondaryLabelStyle;
            OrderIDLabel.StyleId = CiLabelStyle.SecondaryLabelStyle;
            TradeConfirmation.StyleId = CiLabelStyle.SecondaryLabelStyle;
            OrderIDValue.StyleId = CiLabelStyle.SecondaryValueLabelStyle;
        }

        private void Initialize()
        {
            SetLabelsStyle();
            Bind();
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<TradeOrderInfoView, IOrder>();

            // "NullableString" is looked up by name among the registered MvvmCross value
            // converters, and string.Empty is passed to it as the conversion parameter.
            set.Bind(OrderIDValue)
                    .To(x => x.TransactionReference)
                    .WithConversion("NullableString", string.Empty);

            // The binding is not in effect, and the label is not updated, until Apply is called.
            set.Apply();
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
