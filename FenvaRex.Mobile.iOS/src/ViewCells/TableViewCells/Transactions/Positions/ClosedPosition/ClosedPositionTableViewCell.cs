/*
 * Shows one closed position in a table row and binds it to an IClosedPositionPO when the nib wakes
 * the cell. Most bindings put view-model text into labels. The P&L label is given the whole view
 * model, and the cell itself gets Visibility and Tag. The spread-cost and taxes rows collapse
 * through height constraints whose Constant is bound to values from ClosedPositionAdvancedFields.
 * ShowTaxes offers a second, direct path that hides the taxes label and sets its constraint to 15
 * or 0 right away. Selection highlighting is turned off, and designer helpers clear or dispose the
 * outlets.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utils;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.ClosedPosition
{
	/// <summary>
	/// A UITableViewCell which, when bound, displays a properly formated <see cref="ClosedPosition" />
	/// </summary>
	[Register("ClosedPositionTableViewCell")]
    public class ClosedPositionTableViewCell : MvxTableViewCell
    {
        /// <summary>
        /// Identifier string equal to the name used in the Register attribute.
        /// </summary>
        public static readonly NSString Key = new NSString("ClosedPositionTableViewCell");
        public static readonly UINib Nib;

        //Fields
        bool _showTaxes;

        #region Outlets
        //If you make modifications to any of the .xib generated outlets, make sure to refelect it in the designer file

		[Outlet] CiLabel CommissionsLabel { get; set; }
		[Outlet] CiLabel DetailsLabel { get; set; }
		[Outlet] CiLabel ExecutedDateValue { get; set; }
		[Outlet] CiLabel MarketNameValue { get; set; }
		[Outlet] CiLabel PnLLabel { get; set; }
		[Outlet] UIView SeparatorView { get; set; }
        /// <summary>
        /// Its Constant is set by a binding to SpreadCostRowConstraintValue, so a value of 0
        /// collapses the spread-cost row.
        /// </summary>
        [Outlet] NSLayoutConstraint SpreadCostZeroHeightConstraint { get; set; }
		[Outlet] CiLabel SpreadCostLabel { get; set; }
		[Outlet] CiLabel TaxesLabel { get; set; }
        /// <summary>
        /// Written both by the binding in BindValues and by SetTaxesVisibility, and whichever runs
        /// last decides the row height.
        /// </summary>
        [Outlet] NSLayoutConstraint TaxesZeroHeightConstraint { get; set; }

        #endregion

        #region Properties

        protected ClosedPositionTableViewCell(IntPtr handle) : base(handle)
        {
            // Note: this .ctor should not contain any initialization logic.
        }

        /// <summary>
        /// The getter always reports None, so rows never show a selection highlight.
        /// </summary>
        public override UITableViewCellSelectionStyle SelectionStyle
        {
            get { return UITableViewCellSelectionStyle.None; }
        }

        /// <summary>
        /// Applied immediately rather than on the next layout pass. It needs TaxesLabel and
        /// TaxesZeroHeightConstraint to be connected, so it only works between AwakeFromNib and
        /// ReleaseDesignerOutlets.
        /// </summary>
        public bool ShowTaxes
        {
            set { _showTaxes = value; SetTaxesVisibility(value); }
        }
        #endregion

        #region Methods

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            StyleLabels();

            // The binding set is typed to IClosedPositionPO and has no effect until Apply runs.
            var set = this.CreateBindingSet<ClosedPositionTableViewCell, IClosedPositionPO>();
            BindValues(set);
            set.Apply();
        }
        void BindValues(MvxFluentBindingDescriptionSet<ClosedPositionTableViewCell, IClosedPositionPO> set)
        {
            set.Bind(MarketNameValue)
                .For("Text_MarketName")
                .To(vm => vm.MarketName)
                .WithConversion("UpperCase")
                .KeepScopeAlive();

            // Executed is formatted through the "LocalisedIntToShortDateTimeString" converter
            // before it reaches the label.
            set.Bind(ExecutedDateValue)
                .For("Text_ExecutedDate")
                .To(vm => vm.Executed)
                .WithConversion("LocalisedIntToShortDateTimeString")
                .KeepScopeAlive();

            set.Bind(DetailsLabel)
                .For("Text_Details")
                .To(vm => vm.Details)
                .KeepScopeAlive();

            // Bind() with no target binds the cell itself, setting its Visibility through the
            // converter.
            set.Bind()
                .For("Visibility")
                .To(vm => vm.IsActionsButtonVisible)
                .WithConversion(new ActionsButtonForOrdersVisibilityValueConverter())
                .KeepScopeAlive();

            set.Bind(this)
                .For("Tag")
                .To(vm => vm.Reference)
                .KeepScopeAlive();

            set.Bind(SpreadCostLabel)
                .For("Text_SpreadCost")
                .To(vm => vm.SpreadCost)
                .KeepScopeAlive();

            // Binds the constraint's Constant through the nested path
            // ClosedPositionAdvancedFields, with no converter.
            set.Bind(SpreadCostZeroHeightConstraint)
                .For("Constant").To(vm => vm.ClosedPositionAdvancedFields.SpreadCostRowConstraintValue);

            // Passes the whole view model to the label's "AplModel" target instead of a single
            // field.
            set.Bind(PnLLabel)
                .For("AplModel")
                .To(vm => vm);

            set.Bind(CommissionsLabel)
                .For("Text_Commissions")
                .To(vm => vm.Commissions)
                .KeepScopeAlive();

            set.Bind(TaxesLabel)
                .For("Text_Taxes")
                .To(vm => vm.ClosedPositionAdvancedFields.Taxes).KeepScopeAlive();

            set.Bind(TaxesZeroHeightConstraint)
                .For("Constant").To(vm => vm.ClosedPositionAdvancedFields.TaxesRowConstraintValue);
        }

        void StyleLabels()
        {

        }

        /// <summary>
        /// For example, true shows the label and sets the height to 15, while false hides it and
        /// sets the height to 0, which collapses the row.
        /// </summary>
        void SetTaxesVisibility(bool showTaxes)
        {
            TaxesLabel.Hidden = !showTaxes;
            TaxesZeroHeightConstraint.Constant = showTaxes ? 15 : 0;
        }

        #region boilerplate from Xamarin code generation (because not compiled)


        #region Methods
        /// <summary>
        /// Sets all ten outlets to null without disposing them.
        /// </summary>
        void ClearOutlets()
        {
            CommissionsLabel = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            DetailsLabel = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            ExecutedDateValue = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            MarketNameValue = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            PnLLabel = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            SeparatorView = default(UIKit.UIView);

            SpreadCostZeroHeightConstraint = default(UIKit.NSLayoutConstraint);

            SpreadCostLabel = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            TaxesLabel = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);

            TaxesZeroHeightConstraint = default(UIKit.NSLayoutConstraint);
        }


        /// <summary>
        /// Disposes and nulls each non-null outlet, so a second call finds them all null and does
        /// nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (CommissionsLabel != null)
            {
                CommissionsLabel.Dispose();
                CommissionsLabel = null;
            }

            if (DetailsLabel != null)
            {
                DetailsLabel.Dispose();
                DetailsLabel = null;
            }

            if (ExecutedDateValue != null)
            {
                ExecutedDateValue.Dispose();
                ExecutedDateValue = null;
            }

            if (MarketNameValue != null)
            {
                MarketNameValue.Dispose();
                MarketNameValue = null;
            }

            if (PnLLabel != null)
            {
                PnLLabel.Dispose();
                PnLLabel = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }

            if (SpreadCostZeroHeightConstraint != null)
            {
                SpreadCostZeroHeightConstraint.Dispose();
                SpreadCostZeroHeightConstraint = null;
            }

            if (SpreadCostLabel != null)
            {
                SpreadCostLabel.Dispose();
                SpreadCostLabel = null;
            }

            if (TaxesLabel != null)
            {
                TaxesLabel.Dispose();
                TaxesLabel = null;
            }

            if (TaxesZeroHeightConstraint != null)
            {
                TaxesZeroHeightConstraint.Dispose();
                TaxesZeroHeightConstraint = null;
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
