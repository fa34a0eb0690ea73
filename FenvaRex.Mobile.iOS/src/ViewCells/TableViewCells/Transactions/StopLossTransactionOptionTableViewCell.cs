/*
 * A nib-loaded stop loss cell that plugs its accordion view into
 * TransactionLimitOptionTableViewCell, which handles turning the option on and off, clearing,
 * focus and row height. The loss input the base class works with is read from the accordion's
 * CiLossTextInput on each access. The accordion outlet must therefore be connected before the base
 * touches ProfitLossTextInput.
 */
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Extensions;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Abstractions;
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    /// <summary>
    /// Stop Loss transaction limit option table view cell
    /// </summary>
    [Register("StopLossTransactionOptionTableViewCell")]
    public class StopLossTransactionOptionTableViewCell
        : TransactionLimitOptionTableViewCell<StopLossSelectableTransactionOption>
    {
        #region Fields

        public static readonly NSString Key = new NSString( "StopLossTransactionOptionTableViewCell" );
        public static readonly UINib Nib;

        /// <summary>
        /// Nib loading assigns the accordion through this setter, and the field is then the single
        /// source for both overrides.
        /// </summary>
        [Outlet]
        private CiStopLossAccordionView CiStopLossAccordionView
        {
            set => this._ciStopLossAccordionView = value;
        }
        private CiStopLossAccordionView _ciStopLossAccordionView;

        #endregion


        #region Constructor & Destructor

        /// <summary>
        /// Called by the Obj-C runtime to instantiate objects. This is directly *after* the Outlets have been loaded
        /// </summary>
        /// <param name="handle">Objective-C object handle</param>
        protected StopLossTransactionOptionTableViewCell(IntPtr handle)
            : base( handle )
        {
        }

        static StopLossTransactionOptionTableViewCell()
        {
            Nib = UINib.FromName( "StopLossTransactionOptionTableViewCell", NSBundle.MainBundle );
        }

        #endregion


        #region IView Property Implementation

        protected override CiAccordion AccordionView => this._ciStopLossAccordionView;

        /// <summary>
        /// Resolved through the accordion each time rather than cached, so it returns whatever
        /// input the accordion holds at that moment.
        /// </summary>
        protected override CiProfitLossTextInput ProfitLossTextInput => this._ciStopLossAccordionView.CiLossTextInput;

        #endregion


        /// <summary>
        /// Disposes the accordion if it is connected, then clears the field.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            this._ciStopLossAccordionView?.Dispose();
            this.CiStopLossAccordionView = null;
        }
    }
}
