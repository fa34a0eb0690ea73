/*
 * View that shows a spinner between left and right info labels, exposed through write-only
 * properties that forward to the nib-connected subviews. Every setter touches an outlet or a
 * helper, so they are usable only after the nib has connected the outlets. Setting Hidden or
 * IsSpinnerAnimating goes through helper methods instead of writing a subview directly.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common
{
    [Register(nameof(ProcessingView))]
    public partial class ProcessingView : UIView
    {

        #region [Variables]

        private UIActivityIndicatorView _activityIndicator;
        private CiLabel _leftInfoLabel;
        private CiLabel _rightInfoLabel;

        #endregion

        #region [Life Cycle]

        protected internal ProcessingView(IntPtr handle) : base(handle) { }

        #endregion


        #region [Properties]

        public string LeftInfoText { set => this._leftInfoLabel.Text = value; }

        public string RightInfoText { set => this._rightInfoLabel.Text = value; }

        public bool IsSpinnerAnimating { set => SetAnimatorActivity(value); }

        public UIColor SpinnerColor { set => this._activityIndicator.Color = value; }

        /// <summary>
        /// Overrides only the setter; reading Hidden still uses the UIView getter.
        /// </summary>
        public override bool Hidden { set => SetVarHidden(value); }

        #endregion

        #region [Public]

        /// <summary>
        /// The constraints require TTarget to be an MvvmCross binding context owner and the
        /// presentation object to implement IPOBase, so only binding sets of that kind can be
        /// passed.
        /// </summary>
        public void BindDefaultValues<TTarget, TPresentationObject>(MvxFluentBindingDescriptionSet<TTarget, TPresentationObject> set)
            where TTarget : class, IMvxBindingContextOwner
            where TPresentationObject : IPOBase
        {
        }

        #endregion

        #region [Private]

        private void InitializeView()
        {
        }

        private void ApplyStyles()
        {
            // Long text shrinks to fit each label's width, down to 10 points, instead of being cut
            // off.
            this._leftInfoLabel.AdjustsFontSizeToFitWidth = true;
            this._leftInfoLabel.MinimumFontSize = 10;
            this._rightInfoLabel.AdjustsFontSizeToFitWidth = true;
            this._rightInfoLabel.MinimumFontSize = 10;
        }

        #endregion

        #region [Outlets]

        [Outlet]
        private UIActivityIndicatorView ActivityIndicator
        {
            set => this._activityIndicator = value;
        }

        [Outlet]
        private CiLabel LeftInfoLabel
        {
            set => this._leftInfoLabel = value;
        }

        [Outlet]
        private CiLabel RightInfoLabel
        {
            set => this._rightInfoLabel = value;
        }

        private void ReleaseDesignerOutlets()
        {
        }

        #endregion

    }
}
