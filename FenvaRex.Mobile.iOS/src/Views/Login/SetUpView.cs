/*
 * Set-up screen view whose look is fixed as its nib outlets connect, because each outlet setter
 * styles or fills its control before storing it. Assigning ViewModel then binds the enable
 * button's Enabled state and the headline text to the view model, so the outlets must be connected
 * first. The static Nib and Key expose the nib and a key for code that creates this view; the
 * frame constructor itself loads nothing.
 */
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using FenvaRex.Mobile.iOS.ReactiveBindings;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Login
{
    [Register("SetUpView")]
    public class SetUpView : CiViewBase
    {
        public static readonly UINib Nib = UINib.FromName("SetUpView", NSBundle.MainBundle);
        public static readonly NSString Key = new NSString("SetUpView");

        private CiButton enableButton;
        private CiLabel headlineLabel;
        private UIImageView iconImageView;
        private UIImageView logoImageView;
        private CiButton skipForNowButton;
        private CiLabel subheadlineLabel;

        /// <summary>
        /// The frame argument is not passed to the base and no nib is loaded here, so the outlet
        /// fields stay null until something connects them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SetUpView (CGRect frame) : base()
        {
        }

        public ISetUpViewModel ViewModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null view model creates no bindings.
                if (value == null) return;

                // The binding targets are the stored fields, which is why the outlets must be
                // connected before this setter runs.
                var set = this.CreateBindingSet(value);
                set.Bind(this.enableButton).For(v => v.Enabled).To(vm => vm.IsTouchIdButtonEnabled);
                set.Bind(this.headlineLabel).For(v => v.Text).To(vm => vm.HeadlineText);
            }
        }

        /// <summary>
        /// Each outlet setter reads members of its value, so it expects a non-null control; a null
        /// value would throw NullReferenceException before the field is set.
        /// </summary>
        [Outlet]
        private CiButton EnableButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                value.TintColor = UiConstants.GreenWhiteColor;
                this.enableButton = value;
            }
        }

        [Outlet]
        private CiLabel HeadlineLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                value.Alignment = UITextAlignment.Center;
                value.TextColor = UiConstants.WhiteCoolColor;
                // LabelStyles comes from the base view and is read here while the outlet connects.
                value.StyleText = this.LabelStyles.HeadlineLightStyle;
                this.headlineLabel = value;
            }
        }

        [Outlet]
        private UIImageView IconImageView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                value.Image = ImageAssetHelper.LoadIcon20124WhiteExpanded576;
                this.iconImageView = value;
            }
        }

        [Outlet]
        private UIImageView LogoImageView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                value.Image = ImageAssetHelper.LoadCompanyLogosWhiteIg();
                this.logoImageView = value;
            }
        }

        [Outlet]
        private CiButton SkipForNowButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                value.TintColor = UiConstants.GrayColor;
                this.skipForNowButton = value;
            }
        }

        [Outlet]
        private CiLabel SubheadlineLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                value.Alignment = UITextAlignment.Center;
                value.TextColor = UiConstants.WhiteCoolColor;
                value.StyleText = this.LabelStyles.SubheadLightStyle;
                this.subheadlineLabel = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetColors ()
        {
        }

        /// <summary>
        /// Left empty: this view's styling is done in the outlet setters instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ApplyStyle(bool animate = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetStyles()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Bind()
        {
        }

        /// <summary>
        /// Clears the six stored references; the styles and images already applied to the controls
        /// stay in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReleaseDesignerOutlets()
        {
            this.enableButton = null;
            this.headlineLabel = null;
            this.iconImageView = null;
            this.logoImageView = null;
            this.skipForNowButton = null;
            this.subheadlineLabel = null;
        }
    }
}
