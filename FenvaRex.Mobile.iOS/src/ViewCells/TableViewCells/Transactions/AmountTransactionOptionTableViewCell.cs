/*
 * A nib-loaded table view cell for the amount option of a trade, built on AmountTableViewCellBase
 * with TradeViewModel as its data. It gives the base class its amount input and separator, and it
 * exposes a spotlight view. It also switches the separator line between two layout constraints,
 * depending on whether the associated positions label has something to show. Outlets arrive
 * through write-only properties backed by private fields.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using Foundation;
using MvvmCross.Binding.BindingContext;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    /// <summary>
    /// Amount transaction option table view cell
    /// </summary>
    [Register("AmountTransactionOptionTableViewCell")]
    public class AmountTransactionOptionTableViewCell
        : AmountTableViewCellBase<TradeViewModel>
	{
		#region Fields

		public static readonly NSString Key = new NSString( "AmountTransactionOptionTableViewCell" );
		public static readonly UINib Nib;

		[Outlet]
		CiDecimalTextInput AmountDecimalTextInput
		{
            set => this._amountDecimalTextInput = value;
		}
        private CiDecimalTextInput _amountDecimalTextInput;

        [Outlet]
        CiLabel AssociatedPositionsLabel
        {
            set => this._associatedPositionsLabel = value;
        }
        private CiLabel _associatedPositionsLabel;

		[Outlet]
		UIView ContentView
		{
            set => this._contentView = value;
		}
        private UIView _contentView;

		[Outlet]
		UIView SeparatorLine
		{
            set => this._separatorLine = value;
		}
        private UIView _separatorLine;

		[Outlet]
		NSLayoutConstraint SeparatorLineToAmountInputConstraint
		{
            set => this._separatorLineToAmountInputConstraint = value;
		}
        private NSLayoutConstraint _separatorLineToAmountInputConstraint;

        [Outlet]
        NSLayoutConstraint SeparatorLineToAssociatedPositionLabelConstraint
        {
            set => this._separatorLineToAssociatedPositionLabelConstraint = value;
        }
        private NSLayoutConstraint _separatorLineToAssociatedPositionLabelConstraint;

		[Outlet]
		UIView SpotlightView
		{
            set => this._spotlightView = value;
		}
        private UIView _spotlightView;

		/// <summary>
		/// Gives public read access to the spotlight outlet, whose own property can only be set.
		/// </summary>
		public UIView AmountSpotlightView => _spotlightView;

        /// <summary>
        /// Write-only: each assignment animates a constraint switch and keeps no value of its own.
        /// </summary>
        public bool AssociatedPositionsLabelHidden
        {
            set
            {
                // Equivalent to value && (label hidden || label text empty), so a true value
                // collapses the gap only when the label shows nothing. For example, value true
                // with visible text "2" gives false, which keeps the separator under the label,
                // and value false always gives false. A null Text is not equal to string.Empty, so
                // it counts as non-empty here.
                bool isHidden = value && _associatedPositionsLabel.Hidden || value && _associatedPositionsLabel.Text == string.Empty;

                UIView.Animate
                (
                    0.15,
                    () =>
                    {
                        // Exactly one of the two constraints is active after the block: the one to
                        // the amount input when isHidden is true, the one to the label otherwise.
                        // The switch runs inside a 0.15 second animation.
                        _separatorLineToAmountInputConstraint.Active = isHidden;
                        _separatorLineToAssociatedPositionLabelConstraint.Active = !isHidden;
                    }
                );
            }
        }

		#endregion


		#region Constructor & Destructor

		/// <summary>
		/// Called by the Obj-C runtime to instantiate objects. This is directly *after* the Outlets have been loaded
		/// </summary>
		/// <param name="handle">Objective-C object handle</param>
		protected AmountTransactionOptionTableViewCell(IntPtr handle)
            : base( handle )
        {
        }

        /// <summary>
        /// Loads the nib once from the main bundle, before the type is first used.
        /// </summary>
        static AmountTransactionOptionTableViewCell()
        {
            Nib = UINib.FromName( "AmountTransactionOptionTableViewCell", NSBundle.MainBundle );
        }

		#endregion


		#region Overridden Methods

		/// <summary>
		/// Binds IView to ViewModel
		/// </summary>
		/// <param name="set">Bining context</param>
		protected override void Bind(MvxFluentBindingDescriptionSet<AmountTableViewCellBase<TradeViewModel>, TradeViewModel> set)
        {
        }

        #endregion


        #region IView Property Implementation

        protected override CiDecimalTextInput AmountDecimalBaseTextInput => _amountDecimalTextInput;

        protected override UIView SeparatorLineView => _separatorLine;

        #endregion


        /// <summary>
        /// Disposes every outlet, both constraints included, before nulling its field, and the
        /// null-conditionals skip any that were never connected.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            _amountDecimalTextInput?.Dispose();
            AmountDecimalTextInput = null;
            _associatedPositionsLabel?.Dispose();
            AssociatedPositionsLabel = null;
            _contentView?.Dispose();
            ContentView = null;
            _separatorLine?.Dispose();
            SeparatorLine = null;
            _separatorLineToAmountInputConstraint?.Dispose();
            SeparatorLineToAmountInputConstraint = null;
            _separatorLineToAssociatedPositionLabelConstraint?.Dispose();
            SeparatorLineToAssociatedPositionLabelConstraint = null;
            _spotlightView?.Dispose();
            SpotlightView = null;
        }
    }
}
