/*
 * Concrete CiViewBase whose color and style hooks do nothing. It exposes a nib and a key, both
 * named after the class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register ("CiView")]
    [DesignTimeVisible (true)]
    public class CiView : CiViewBase
    {
        /// <summary>
        /// The nib is loaded from the main bundle by the class name, so the nib file must carry the
        /// same name.
        /// </summary>
        public static readonly UINib Nib = UINib.FromName (typeof (CiView).Name, NSBundle.MainBundle);
        public static readonly NSString Key = new NSString (typeof (CiView).Name);

        #region Constructors

        public CiView()
        {

        }

        public CiView (RectangleF bounds)
            : base(bounds)
        {
           
        }

        public CiView (IntPtr handle)
            : base(handle)
        {
          
        }

        public CiView (CGRect frame)
            : base(frame)
        {
  
        }

        #endregion

        public override void SetColors ()
        {
            
        }

        public override void ApplyStyle (bool animate = false)
        {
            
        }
    }
}
