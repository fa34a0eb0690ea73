/*
 * Draws one row of the inactivity-timeout setting as a nib-based MvxTableViewCell with a text
 * label, a tick image and a separator. It declares no bindings of its own. AwakeFromNib only
 * colors the tick and the separator from the theme, and ReleaseDesignerOutlets disposes the three
 * views.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Wrapper;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Resources.Theme;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Settings
{
    [Register("InactivityTimeoutViewCell")]
    public class InactivityTimeoutViewCell : MvxTableViewCell
    {
        /// <summary>
        /// Holds the class name as an NSString, matching the Register name.
        /// </summary>
        public static readonly NSString Key = new NSString(nameof(InactivityTimeoutViewCell));
        public static readonly UINib Nib;
        
        private UIView _separator;
        private CiLabel _textLabel;
        private UIImageView _tickImage;

        static InactivityTimeoutViewCell()
        {
            // Loaded once for the type from the main bundle under the class name.
            Nib = UINib.FromName(nameof(InactivityTimeoutViewCell), NSBundle.MainBundle);
        }

        /// <summary>
        /// Setup waits for AwakeFromNib because the nib has not connected any outlets when this
        /// constructor runs.
        /// </summary>
        protected InactivityTimeoutViewCell(IntPtr handle) : base(handle)
        {
            // Note: this .ctor should not contain any initialization logic.
        }
        
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            
            SetStyles();
        }

        private void SetStyles()
        {
            // Works on the fields directly, which is only valid once the nib has connected the
            // outlets, as it has by the time AwakeFromNib runs.
            _tickImage.SetColor(SemanticColor.TextView.BorderFocused.ToUIColor());
            _separator.BackgroundColor = SemanticColor.ControlAndSurface.BorderDefault.ToUIColor();
        }

        [Outlet]
        private UIView Separator
        {
            get => _separator;
            set => _separator = value;
        }

        [Outlet]
        private CiLabel TextLabel
        {
            get => _textLabel;
            set => _textLabel = value;
        }

        [Outlet]
        private UIImageView TickImage
        {
            get => _tickImage;
            set => _tickImage = value;
        }

        /// <summary>
        /// Disposes and clears each outlet that is set, so a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (Separator != null)
            {
                Separator.Dispose();
                Separator = null;
            }

            if (TextLabel != null)
            {
                TextLabel.Dispose();
                TextLabel = null;
            }

            if (TickImage != null)
            {
                TickImage.Dispose();
                TickImage = null;
            }
        }
    }
}
