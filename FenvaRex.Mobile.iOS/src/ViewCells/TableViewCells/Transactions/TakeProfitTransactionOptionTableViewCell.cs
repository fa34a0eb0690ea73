/*
 * A nib-loaded take profit cell built on TransactionLimitOptionTableViewCell, shaped like the stop
 * loss cell but taking the profit input from its accordion. Only the accordion is handed to the
 * base class, through AccordionView and ProfitLossTextInput. The error label, chart image, option
 * control, points, price and profit fields and the separator line are kept in private fields and
 * disposed in ReleaseDesignerOutlets. Each outlet is a write-only property that nib loading fills.
 */
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Extensions;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs.Abstractions;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Abstractions;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Services;
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    /// <summary>
    /// Take Profit transaction limit option table view cell
    /// </summary>
    [Register("TakeProfitTransactionOptionTableViewCell")]
    public class TakeProfitTransactionOptionTableViewCell
        : TransactionLimitOptionTableViewCell<TakeProfitSelectableTransactionOption>
    {
        #region Fields

        /// <summary>
        /// Uses the same string as the Register attribute and the nib loaded below.
        /// </summary>
        public static readonly NSString Key = new NSString( "TakeProfitTransactionOptionTableViewCell" );
        public static readonly UINib Nib;

        /// <summary>
        /// This field is the source for both overrides, and ProfitLossTextInput dereferences it, so
        /// it must be connected before the base class uses that input.
        /// </summary>
        [Outlet]
        private CiTakeProfitAccordionView CiTakeProfitAccordionView
        {
            set => this._ciTakeProfitAccordionView = value;
        }
        private CiTakeProfitAccordionView _ciTakeProfitAccordionView;

        [Outlet]
        UILabel ErrorLabel
        {
            set => this._errorLabel = value;
        }
        private UILabel _errorLabel;

        [Outlet]
        private UIImageView ImageViewChart
        {
            set => this._imageViewChart = value;
        }
        private UIImageView _imageViewChart;

        [Outlet]
        private CiOption Option
        {
            set => this._option = value;
        }
        private CiOption _option;

        /// <summary>
        /// Points, price and profit are three separate decimal fields. None of them is the input
        /// the base class clears or focuses, which comes from the accordion instead.
        /// </summary>
        [Outlet]
        private DecimalTextField PointsValue
        {
            set => this._pointsValue = value;
        }
        private DecimalTextField _pointsValue;

        [Outlet]
        private DecimalTextField PriceValue
        {
            set => this._priceValue = value;
        }
        private DecimalTextField _priceValue;

        [Outlet]
        private DecimalTextField ProfitValue
        {
            set => this._profitValue = value;
        }
        private DecimalTextField _profitValue;

        [Outlet]
        private UIView SeparatorLine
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
		protected TakeProfitTransactionOptionTableViewCell(IntPtr handle)
            : base( handle )
        {
        }

        /// <summary>
        /// Runs once, before first use, and loads the nib of the same name from the main bundle.
        /// </summary>
        static TakeProfitTransactionOptionTableViewCell()
        {
            Nib = UINib.FromName( "TakeProfitTransactionOptionTableViewCell", NSBundle.MainBundle );
        }

        #endregion


        #region IView Property Implementation

        protected override CiAccordion AccordionView => this._ciTakeProfitAccordionView;

        /// <summary>
        /// Read through the accordion on every access instead of from a field of its own.
        /// </summary>
        protected override CiProfitLossTextInput ProfitLossTextInput => this._ciTakeProfitAccordionView.CiProfitTextInput;

        #endregion


        /// <summary>
        /// Disposes all eight outlets in declaration order, nulling each field right after, and the
        /// null-conditionals skip unconnected ones.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            this._ciTakeProfitAccordionView?.Dispose();
            this.CiTakeProfitAccordionView = null;
            this._errorLabel?.Dispose();
            this.ErrorLabel = null;
            this._imageViewChart?.Dispose();
            this.ImageViewChart = null;
            this._option?.Dispose();
            this.Option = null;
            this._pointsValue?.Dispose();
            this.PointsValue = null;
            this._priceValue?.Dispose();
            this.PriceValue = null;
            this._profitValue?.Dispose();
            this.ProfitValue = null;
            this._separatorLine?.Dispose();
            this.SeparatorLine = null;
        }
    }
}
