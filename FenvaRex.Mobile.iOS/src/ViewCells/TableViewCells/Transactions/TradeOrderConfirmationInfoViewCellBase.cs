/*
 * Shared base for trade confirmation info cells. It holds the layout scheme and makes each Scheme
 * assignment reset _scheme to the subclass DefaultScheme before calling ApplyScheme. The passed
 * scheme is read only for its height: a height of 0 turns on table-level relayout. Through
 * IHeightVariableCell the owner supplies a weak table view reference, and while the flag is on
 * each LayoutIfNeeded on the cell also lays out that table view. The reference must therefore be
 * set before a zero-height scheme is assigned.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.Schemes.TradeOrderConfirmationViews;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    public abstract class TradeOrderConfirmationInfoViewCellBase :
        MvxTableViewCell, IHeightVariableCell
    {
        #region - Private Members

        /// <summary>
        /// Written only by the Scheme setter and read by subclasses in ApplyScheme.
        /// </summary>
        protected TradeOrderConfirmationViewScheme _scheme;

        /// <summary>
        /// Weak, so the cell does not keep its table view alive.
        /// </summary>
        private WeakReference <UITableView> _tableViewWeakReference;

        private bool _setTableHeightToCellHeight;

        #endregion

        #region - Properties

        protected abstract TradeOrderConfirmationViewScheme DefaultScheme { get; }

        protected abstract void ApplyScheme ();

        /// <summary>
        /// Write-only; callers cannot read back which scheme was applied.
        /// </summary>
        public TradeOrderConfirmationViewScheme Scheme
        {
            set
            {
                // First set the basic scheme
                _scheme = DefaultScheme;

                // settings from the given scheme
                if (value != null)
                {
                    // check if there is a setting determining the static height of the cell
                    var shouldHaveStaticHeight = value.HasHeightValue ();

                    // Height 0 sets the flag to true; any other height, for example 44, sets it to
                    // false. Without a height value the flag keeps its previous value, which may
                    // be left over from a reused cell.
                    if (shouldHaveStaticHeight)
                    {
                        // Set the given hide table height value
                        SetTableHeightToCellHeight = (value.Height.Value == 0) ? true : false;
                    }
                }

                // apply scheme changes
                ApplyScheme ();
            }
        }

        #endregion

        #region - IHeightVariableCell Implementation

        public WeakReference <UITableView> TableViewWeakReference
        {
            set { _tableViewWeakReference = value; }
        }

        public bool SetTableHeightToCellHeight
        {
            set { _setTableHeightToCellHeight = value; }
        }

        public override void LayoutIfNeeded ()
        {
            base.LayoutIfNeeded ();

            // With the flag off, only the cell is laid out.
            if (!_setTableHeightToCellHeight)
                return;

            // get hold of the tableview reference
            _tableViewWeakReference.TryGetTarget (out UITableView tbv);

            // The table may already have been collected, in which case nothing more happens.
            if (tbv != null)
            {
                tbv.SetNeedsLayout ();
                tbv.LayoutIfNeeded ();
            }
        }

        #endregion

        #region CTOR/Initialization methods

        protected TradeOrderConfirmationInfoViewCellBase (IntPtr handle) : base (handle)
        {
            // Note: this .ctor should not contain any initialization logic.
        }

        /// <summary>
        /// Empty default; subclasses override it and call it from AwakeFromNib.
        /// </summary>
        protected virtual void BindAndStyle ()
        { }

        #endregion
    }
}
