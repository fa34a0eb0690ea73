/*
 * Defines a footer view built on CiViewBase and registered with the Objective-C runtime. It can be
 * created from a frame or from a native handle, and both routes call Initialize. A static Key
 * built from the class name identifies the view, and the send-email button arrives through a
 * designer outlet setter. ReleaseDesignerOutlets disposes that button when it has been set, and
 * ApplyBindings uses DelayBind to defer creating its binding set until a data context exists.
 */
using System;
using CoreGraphics;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Utils;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    [Register("AppUsageStatisticsFooterView")]
    public class AppUsageStatisticsFooterView : CiViewBase
    {
        public static readonly UINib Nib;

        public static readonly NSString Key = new NSString(nameof(AppUsageStatisticsFooterView));

        /// <summary>
        /// Held weakly, so the view does not keep the view model alive.
        /// </summary>
        private readonly WeakReference<IAppUsageStatisticsViewModel> _viewModel;
        private CiButton _sendEmailButton;

        public AppUsageStatisticsFooterView(CGRect frame) : base(frame)
        {
            Initialize();
        }
        public AppUsageStatisticsFooterView(nint handle) : base(handle)
        {
            Initialize();
        }

        public IAppUsageStatisticsViewModel ViewModel
        {
            set
            {

            }
        }
        
        public override void SetColors()
        {
        }

        public override void ApplyStyle(bool animate = false)
        {
        }

        private void Initialize()
        {
        }

        private void ApplyBindings()
        {
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<AppUsageStatisticsFooterView, IAppUsageStatisticsViewModel>();

                set.Apply();
            });
        }

        [Outlet]
        private CiButton SendEmailButton
        {
            set => _sendEmailButton = value;
        }

        void ReleaseDesignerOutlets()
        {
            // Skips disposal when the outlet was never connected.
            if (_sendEmailButton != null)
            {
                _sendEmailButton.Dispose();
            }
        }
    }
}
