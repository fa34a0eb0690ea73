/*
 * Serves as the base for disclaimer views loaded from a nib: once awakened, it rounds the
 * container, makes taps on it raise ButtonAction, sets the no-thanks text and keeps the title on
 * one fitted line. Subclasses can extend InitLayoutAndContent and Bind.
 */
using System;

using FenvaRex.Mobile.Core.Common.Constants;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Utilities.Converters;
using FenvaRex.Mobile.iOS.Utilities.TapGestures;

using Foundation;

using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;

using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Base
{
    public abstract partial class DisclaimerView : UIView
    {
        #region Constructors
        protected DisclaimerView() : base()
        {
        }

        protected internal DisclaimerView(IntPtr handle) : base(handle)
        {
        }
        #endregion

        #region UIView
        /// <summary>
        /// Initialization runs here rather than in the constructors, because the outlets it touches
        /// are connected from the nib before this call.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            Initialize();
        }
        #endregion

        #region Protected Methods
        protected virtual void InitLayoutAndContent()
        {
            ContainerView.Layer.CornerRadius = (nfloat)GlobalConstants.BUTTON_RADIUS;
            // A tap raises ButtonAction with a null sender, and only when a handler is attached.
            ContainerView.AddGestureRecognizer(TapGestureBuilder.CreateForTapGesture(() => ButtonAction?.Invoke(null, new EventArgs())).Build());

            NoThanksLabel.StringValue = ResxLabels.SmartSignal_Coachmark_NoThanks;

            TitleLabel.Lines = MobileCommonConstants.LINES_NUMBER_FOR_NO_NEW_LINE_WRAP;
            // Together with the line count set above, font shrinking lets a long title fit the
            // width instead of wrapping.
            TitleLabel.AdjustsFontSizeToFitWidth = true;
        }

        /// <summary>
        /// Reads values once from the view model rather than creating live bindings: the background
        /// image is converted from its name and the no-thanks label takes its style name.
        /// </summary>
        public virtual void Bind<T>(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, T> set, T viewModel) where T : IDisclaimerViewModel
        {
            BackgroundImage.Image = ImagesConvertor.Instance.Convert(viewModel.BackgroundImageName);

            NoThanksLabel.ApplyStyleName(viewModel.NoThanksLabelStyleName);
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            InitLayoutAndContent();
        }
        #endregion
    }
}
