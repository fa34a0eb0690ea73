/*
 * Shows a full-screen status view with a title, a message, and either a spinner or a result image.
 * Title and Message write straight into their labels and raise PropertyChanged. Context decides
 * whether the spinner or the logo is visible, based on the IsSuccess flag of the data object it is
 * given.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    [Register("FullscreenActionView")]
	public class FullscreenActionView : MvxView, INotifyPropertyChanged
	{
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(FullscreenActionView));

        public FullscreenActionView()
        {
            XibLoad();
        }

        /// <summary>
        /// Title and Message raise this with their own property name, such as "Title", which
        /// CallerMemberName supplies through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            set
            {
                titleLabel.Text = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            set
            {
                messageLabel.Text = value;
                OnPropertyChanged();
            }
        }

        public IFullscreenActionDataPO Context
        {
            set
            {
                // A false IsSuccess is treated as still in progress. The spinner shows, the logo
                // is hidden, and the setter returns without loading an image.
                if (value.IsSuccess == default(bool))
                {
                    actionActivityIndicator.Hidden = false;
                    imageViewLogo.Hidden = true;
                    return;
                }

                // Only a true IsSuccess gets this far. It hides the spinner and shows the logo
                // with the image that New2DAssetImage resolves for the result.
                actionActivityIndicator.Hidden = true;
                imageViewLogo.Hidden = false;
                imageViewLogo.Image = New2DAssetImage.GetUIImage(value.IsSuccess ? New2DAssetImage.FormSubmittedSuccess : New2DAssetImage.FormSubmittedFailure);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        void XibLoad()
        {
        }

        void ApplyBindings()
        {
        }

        [Outlet]
        UIActivityIndicatorView actionActivityIndicator { get; set; }

        [Outlet]
        UIView backgroundView { get; set; }

        [Outlet]
        UIImageView imageViewLogo { get; set; }

        [Outlet]
        UILabel messageLabel { get; set; }

        [Outlet]
        UILabel titleLabel { get; set; }

        /// <summary>
        /// Disposes each of the five outlets that is connected and then clears its reference.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (actionActivityIndicator != null)
            {
                actionActivityIndicator.Dispose();
                actionActivityIndicator = null;
            }
            if (backgroundView != null)
            {
                backgroundView.Dispose();
                backgroundView = null;
            }
            if (imageViewLogo != null)
            {
                imageViewLogo.Dispose();
                imageViewLogo = null;
            }
            if (messageLabel != null)
            {
                messageLabel.Dispose();
                messageLabel = null;
            }
            if (titleLabel != null)
            {
                titleLabel.Dispose();
                titleLabel = null;
            }
        }
    }
}
