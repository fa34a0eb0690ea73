/*
 * Shows one closed order in a table row and keeps it in step with an IClosedOrderPO through
 * MvvmCross bindings. When the nib wakes the cell, it styles the status label first and then
 * builds and applies a binding set. That set maps the view model's fields onto the outlets, onto
 * the cell's Visibility and onto its Tag. The order type feeds both the status text and the status
 * background colour, so the two always change together. Selection highlighting is turned off, and
 * ReleaseDesignerOutlets disposes the nib outlets.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.iOS.ExtensionMethods;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using System.Linq;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Orders.ClosedOrder
{
	/// <summary>
	/// A UITableViewCell which, when bound, displays a properly formated <see cref="ClosedOrder" />
	/// </summary>
	[Register("ClosedOrderTableViewCell")]
    public class ClosedOrderTableViewCell : MvxTableViewCell
    {
        /// <summary>
        /// Identifier string that matches the name given in the Register attribute.
        /// </summary>
        public static readonly NSString Key = new NSString("ClosedOrderTableViewCell");
        public static readonly UINib Nib;

        /// <summary>
        /// Used when the native side creates the cell. It only passes the handle to the base class.
        /// </summary>
        protected ClosedOrderTableViewCell(IntPtr handle) : base(handle)
        {

        }

        /// <summary>
        /// The getter always reports None, so tapping the row never shows a selection highlight.
        /// </summary>
        public override UITableViewCellSelectionStyle SelectionStyle
        {
            get { return UITableViewCellSelectionStyle.None; }
        }

        /// <summary>
        /// By this point the outlets are connected. Styling runs before binding, and nothing is
        /// bound until Apply runs.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            SetLabelsStyles();

            // The bindings are typed against IClosedOrderPO, so lambda paths are checked when
            // compiling.
            var set = this.CreateBindingSet<ClosedOrderTableViewCell, IClosedOrderPO>();
            BindValues(set);
            set.Apply();
        }

        void SetLabelsStyles()
        {
            // Runs once per cell instance, before any bound value or colour reaches this label.
            OrderStatusValue.SetRoundButtonStyle(UIColor.White);
        }

        void BindValues(MvxFluentBindingDescriptionSet<ClosedOrderTableViewCell, IClosedOrderPO> set)
        {
            set.Bind(MarketNameValue)
                .For("Text_MarketName")
                .To(vm => vm.MarketName)
                .WithConversion("UpperCase")
                .KeepScopeAlive();

            set.Bind(CreatedDateValue)
                .For("Text_LastUpdatedDate")
                .To(vm => vm.LastUpdatedDate)
                .KeepScopeAlive();

            set.Bind(DetailsLabel)
                .For("Text_Details")
                .To(vm => vm.Details)
                .KeepScopeAlive();

            // OrderType is bound twice to the same label: here it sets the upper-cased text, and
            // below it sets the background colour.
            set.Bind(OrderStatusValue)
                .For("Text_Status")
                .To(vm => vm.OrderType)
                .WithConversion("UpperCase")
                .KeepScopeAlive();

            set.Bind(OrderStatusValue)
                .For("BackgroundColor")
                .To(vm => vm.OrderType)
                .WithConversion("StatusColor")
                .KeepScopeAlive();

            // Bind() with no target binds the cell itself, so IsActionsButtonVisible sets the
            // cell's Visibility through the converter.
            set.Bind()
                .For("Visibility")
                .To(vm => vm.IsActionsButtonVisible)
                .WithConversion(new ActionsButtonForOrdersVisibilityValueConverter())
                .KeepScopeAlive();

            // Exposes the order's ReferenceId through the cell's Tag.
            set.Bind(this)
                .For("Tag")
                .To(vm => vm.ReferenceId)
                .KeepScopeAlive();
        }

        #region boilerplate from Xamarin code generation (because not compiled)


        #region Properties

        [Outlet] CiLabel CreatedDateValue { get; set; }
        [Outlet] CiLabel DetailsLabel { get; set; }
        [Outlet] CiLabel MarketNameValue { get; set; }
        [Outlet] CiLabel OrderStatusValue { get; set; }
        [Outlet] UIView SeparatorView { get; set; }

        #endregion


        #region Methods

        /// <summary>
        /// Resets only OrderStatusValue to its default (null) and does not dispose it.
        /// </summary>
        void ClearOutlets()
        {
            OrderStatusValue = default(FenvaRex.Mobile.iOS.UILibrary.CiLabel);
        }

        /// <summary>
        /// Disposes and nulls each outlet that is non-null, so calling it a second time does
        /// nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (CreatedDateValue != null)
            {
                CreatedDateValue.Dispose();
                CreatedDateValue = null;
            }

            if (DetailsLabel != null)
            {
                DetailsLabel.Dispose();
                DetailsLabel = null;
            }

            if (MarketNameValue != null)
            {
                MarketNameValue.Dispose();
                MarketNameValue = null;
            }

            if (OrderStatusValue != null)
            {
                OrderStatusValue.Dispose();
                OrderStatusValue = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }
        }

        #endregion
        #endregion
    }
}
