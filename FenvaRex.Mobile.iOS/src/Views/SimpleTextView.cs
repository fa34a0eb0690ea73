/*
 * Wraps a single label loaded from a nib and exposes it as TextCiLabel so callers can set its text
 * and style.
 */
using System;
using FenvaRex.Mobile.iOS.UILibrary;

namespace FenvaRex.Mobile.iOS.Views
{
    using UIKit;
    using Foundation;
	using CoreGraphics;
    using System.Drawing;

    [Register("SimpleTextView")]
    public class SimpleTextView : MvvmCross.Platforms.Ios.Binding.Views.MvxView
	{
		public static readonly UINib Nib;
		public static readonly NSString Key = new NSString(nameof(SimpleTextView));

		public SimpleTextView(RectangleF bounds) : base(bounds)
		{
		}

		public SimpleTextView(IntPtr handle) : base(handle)
		{
		}

		public SimpleTextView(CGRect frame) : base(frame)
		{
		}

		/// <summary>
		/// Returns the outlet as it is, so this is null until the nib has connected it.
		/// </summary>
		public CiLabel TextCiLabel { get { return TextLabel; } }

		[Outlet]
		CiLabel TextLabel { get; set; }

	    void ReleaseDesignerOutlets()
	    {
	        if (TextLabel != null)
	        {
	            TextLabel.Dispose();
	            TextLabel = null;
	        }

	    }
	}
}
