/*
 * A table view cell loaded from a nib of its own name, giving AmountTableViewCellBase the amount
 * input and separator line for an amount-and-price transaction option. Nib loading fills the
 * outlets through write-only properties that store into private fields. The two overrides read
 * those fields back to the base class, and the price input is held beside them.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using Foundation;
using MvvmCross.Binding.BindingContext;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    /// <summary>
    /// Limit price transaction options amount and price table view cell
    /// </summary>
    [Register("AmountPriceTransactionOptionTableViewCell")]
    public class AmountPriceTransactionOptionTableViewCell
        : AmountTableViewCellBase<IAmountPriceTransactionOptionPO>
	{
		#region Fields

		/// <summary>
		/// Uses the same string as the Register attribute and the nib file name.
		/// </summary>
		public static readonly NSString Key = new NSString( "AmountPriceTransactionOptionTableViewCell" );
		/// <summary>
		/// Readonly yet not set inline, because the static constructor assigns it once.
		/// </summary>
		public static readonly UINib Nib;

		/// <summary>
		/// The setter is the only accessor, and the override below reads the stored value from
		/// _amountDecimalTextInput.
		/// </summary>
		[Outlet]
		CiDecimalTextInput AmountDecimalTextInput
		{
            set => this._amountDecimalTextInput = value;
		}
        private CiDecimalTextInput _amountDecimalTextInput;

        [Outlet]
        CiDecimalTextInput PriceDecimalTextInput
        {
            set => this._priceDecimalTextInput = value;
        }
        private CiDecimalTextInput _priceDecimalTextInput;

		[Outlet]
		UIView SeparatorLine
		{
            set => this._separatorLine = value;
		}
        private UIView _separatorLine;

		#endregion


		#region Constructor & Destructor

		/// <summary>
		/// Called by the Obj-C runtime to instantiate objects. This is directly *after* the Outlets have been loaded
		/// </summary>
		/// <param name="handle">Objective-C object handle</param>
		protected AmountPriceTransactionOptionTableViewCell(IntPtr handle)
            : base( handle )
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, and loads the nib from the main bundle.
        /// </summary>
        static AmountPriceTransactionOptionTableViewCell()
        {
            Nib = UINib.FromName( "AmountPriceTransactionOptionTableViewCell", NSBundle.MainBundle );
        }

		#endregion


		#region Overridden Methods

		/// <summary>
		/// Binds IView to ViewModel
		/// </summary>
		/// <param name="set">Binding context</param>
		protected override void Bind(MvxFluentBindingDescriptionSet<AmountTableViewCellBase<IAmountPriceTransactionOptionPO>, IAmountPriceTransactionOptionPO> set)
        {
        }

        #endregion


        #region IView Property Implementation

        protected override CiDecimalTextInput AmountDecimalBaseTextInput => _amountDecimalTextInput;

        protected override UIView SeparatorLineView => _separatorLine;

        #endregion


        /// <summary>
        /// Disposes each outlet before clearing its field through the setter, and the
        /// null-conditionals skip outlets that were never connected.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            _amountDecimalTextInput?.Dispose();
            AmountDecimalTextInput = null;
            _priceDecimalTextInput?.Dispose();
            PriceDecimalTextInput = null;
            _separatorLine?.Dispose();
            SeparatorLine = null;
        }
    }
}
