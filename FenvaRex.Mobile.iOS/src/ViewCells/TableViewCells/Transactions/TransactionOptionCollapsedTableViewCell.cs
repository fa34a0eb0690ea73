using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Extensions;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Abstractions;
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    /// <summary>
    /// Transaction option table view cell which will start off collapsed and can be expanded
    /// </summary>
    [Register("TransactionOptionCollapsedTableViewCell")]
    public class TransactionOptionCollapsedTableViewCell
		: TransactionOptionTableViewCellBase<ISelectableTransactionOption>
	{
		#region Fields

		/// <summary>
		/// Reuse identifier; it must match the name used when the table registers this cell.
		/// </summary>
		public static readonly NSString Key = new NSString( "TransactionOptionCollapsedTableViewCell" );
        /// <summary>
        /// Loaded once per type in the static constructor and shared by every instance.
        /// </summary>
        public static readonly UINib Nib;

		[Outlet]
		private CiAccordion CiAccordion
		{
            // Assigned by the runtime after the nib loads; only the backing field is read.
            set => this._ciAccordion = value;
		}
        private CiAccordion _ciAccordion;

		#endregion


		#region Constructor & Destructor

		/// <summary>
		/// Called by the Obj-C runtime to instantiate objects. This is directly *after* the Outlets have been loaded
		/// </summary>
		/// <param name="handle">Objective-C object handle</param>
		protected TransactionOptionCollapsedTableViewCell(IntPtr handle)
            : base( handle )
        {
        }

        static TransactionOptionCollapsedTableViewCell()
        {
            Nib = UINib.FromName( "TransactionOptionCollapsedTableViewCell", NSBundle.MainBundle );
        }

        #endregion


        #region IView Property Implementation

        /// <summary>
        /// Gives the base class the accordion it expands; the cell starts collapsed.
        /// </summary>
        protected override CiAccordion AccordionView => this._ciAccordion;

        #endregion


        /// <summary>
        /// Disposes the native accordion, then clears the outlet reference.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            this._ciAccordion?.Dispose();
            this.CiAccordion = null;
        }
    }
}
