/*
 * A text view for segmented prices that falls back to label style CS_15_W when none is set, and
 * counts as using formatted text whenever FormattedText is non-null.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    /// <summary>
    /// The fixed Java name lets layouts refer to the view by this name.
    /// </summary>
    [Register("fenvarex.mobile.droid.uilibrary.CiSegmentedPriceTextView")]
    public class CiSegmentedPriceTextView : CiTextView
    {
        public CiSegmentedPriceTextView(Context? context) : base(context)
        {
        }

        public CiSegmentedPriceTextView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public CiSegmentedPriceTextView(Context? context, IAttributeSet? attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CiSegmentedPriceTextView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override LabelStyle LabelStyle
        {
            get { return _labelStyle ?? LabelStyle.CS_15_W; }
            // Assigning a style reapplies it at once through ApplyStyle(false), while reading
            // before any assignment returns CS_15_W without storing it.
            set
            {
                _labelStyle = value;
                ApplyStyle(false);
            }
        }

        protected override bool UsingFormattedText => FormattedText != null;
    }
}
