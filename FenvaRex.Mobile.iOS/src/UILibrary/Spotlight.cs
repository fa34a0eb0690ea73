/*
 * A nib-loaded overlay that shows a title, a description, and next and skip buttons. On
 * construction it loads its nib. It then builds a SpotlightScreenModel from the current theme's
 * spotlight scheme, makes that model its own data context, and binds the labels, button titles,
 * button visibility and background colour to it. The model is created once per view, from the
 * scheme that is current when the view is constructed.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Spotlight;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using System.ComponentModel;
using System.Drawing;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// Registers the class under the name "Spotlight", so nibs can instantiate it.
    /// </summary>
    [Register("Spotlight"), DesignTimeVisible(true)]
    public class Spotlight : MvxView
    {
        public static readonly UINib Nib = UINib.FromName("Spotlight", NSBundle.MainBundle);
        public static readonly NSString Key = new NSString("Spotlight");

        [Outlet]
        private CiButton SpotlightNextButton { get; set; }

        [Outlet]
        private CiLabel SpotlightDescriptionLabel { get; set; }

        [Outlet]
        private CiButton SpotlightSkipButton { get; set; }

        [Outlet]
        private CiLabel SpotlightTitleLabel { get; set; }

        /// <summary>
        /// Exports initWithFrame:, so views created natively with a frame are also loaded and
        /// bound.
        /// </summary>
        [Export("initWithFrame:")]
        public Spotlight(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public Spotlight(IntPtr handle) : base(handle)
        {
            Initialize();
        }  

        private void Initialize()
        {
            // The nib must be loaded before binding, because every binding targets an outlet.
            XibLoad();
            Bind();
        }

        private void XibLoad()
        {
            var view = Nib.Instantiate(this, null)[0] as UIView;
            view.Frame = this.Bounds;
            view.BackgroundColor = UIColor.Clear;
            AddSubview(view);
        }

        private void Bind()
        {
            // Resolved once here, so later theme changes do not rebuild this view's model.
            var themeRepository = Mvx.Resolve<IThemeRepository>();
          
            var screenModel = new SpotlightScreenModel(themeRepository.GetCurrentSpotlightScheme().SpotlightScreenModel);
            // Assigned before the binding set is applied, so the bindings read from this model.
            DataContext = screenModel;
            var set = this.CreateBindingSet<Spotlight, SpotlightScreenModel>();
            // Both button titles pass through ToUpperValueConverter before display.
            set.Bind(SpotlightNextButton).To(m => m.NextButtonText).WithConversion(new ToUpperValueConverter());
            set.Bind(SpotlightNextButton).For(v => v.Hidden).To(m => m.HideNextButton);
            set.Bind(SpotlightDescriptionLabel).To(m => m.Description);
            set.Bind(SpotlightSkipButton).To(m => m.SkipButtonText).WithConversion(new ToUpperValueConverter());
            set.Bind(SpotlightSkipButton).For(v => v.Hidden).To(m => m.HideSkipButton);
            set.Bind(SpotlightTitleLabel).To(m => m.Title);
            // The model's colour value is converted by HexColorValueConverter before it becomes
            // the view's BackgroundColor.
            set.Bind(this).For(v => v.BackgroundColor).To(m => m.BackgroundColor).WithConversion(new HexColorValueConverter());
            set.Apply();
        }

        /// <summary>
        /// Disposes each outlet and clears the property, so later null-conditional use skips
        /// released views.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            SpotlightNextButton?.Dispose();
            SpotlightNextButton = null;

            SpotlightDescriptionLabel?.Dispose();
            SpotlightDescriptionLabel = null;

            SpotlightSkipButton?.Dispose();
            SpotlightSkipButton = null;

            SpotlightTitleLabel?.Dispose();
            SpotlightTitleLabel = null;
        }
    }
}
