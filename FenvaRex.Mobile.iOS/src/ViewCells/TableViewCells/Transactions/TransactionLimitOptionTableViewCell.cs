/*
 * A base for limit option cells. Each subclass supplies a CiProfitLossTextInput, and this class
 * turns the option on and off, clears and selects that input, optionally focuses it, and asks the
 * containing table to re-measure its rows. The table is reached through a weak reference the owner
 * sets via TableViewWeakReference, and until then every height update does nothing. While
 * attached, the cell re-measures on each LayoutChanged event of the input.
 */
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using Foundation;
using MvvmCross.Binding.BindingContext;
using System;
using System.Threading.Tasks;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    /// <summary>
    /// Base table view cell for limit types
    /// </summary>
    public abstract class TransactionLimitOptionTableViewCell<TTransactionLimitOption>
        : TransactionOptionTableViewCellBase<TTransactionLimitOption>,
          IHeightVariableCell,
          ITransactionLimitOptionTableViewCell
        where TTransactionLimitOption
        : SelectableTransactionLimitOption
    {
        #region Fields

        /// <summary>
        /// Weak, so the cell holds no strong reference to the table that contains it; it stays null
        /// until the setter runs.
        /// </summary>
        private WeakReference<UITableView> _tableViewWeakReference;

        protected abstract CiProfitLossTextInput ProfitLossTextInput { get; }

        private bool _isOn;

        #endregion


        #region IView Property Implementation

        public WeakReference<UITableView> TableViewWeakReference
        {
            set => this._tableViewWeakReference = value;
        }

        /// <summary>
        /// Only true has an effect, triggering one height update; false is ignored.
        /// </summary>
        public bool SetTableHeightToCellHeight
        {
            set
            {
                if ( value )
                    AnimateTableToNewHeight();
            }
        }

        /// <summary>
        /// Set by SetIgnoreRequestForFocus and cleared only by Reset. Once set, it suppresses
        /// focusing on every later switch-on until the next Reset.
        /// </summary>
        private bool _ignoreRequestForFocus;

        public bool IsOn
        {
            set
            {
                // Assigning the current state again neither clears the input nor resizes the
                // table.
                if ( this._isOn == value )
                {
                    return;
                }

                if ( value )
                {
                    // The on path is delayed by 10 ms and then marshalled to the main thread.
                    // Meanwhile, _isOn is set to true synchronously below, before the callback
                    // runs.
                    Task.Delay( 10 ).ContinueWith
                    (
                        t => this.BeginInvokeOnMainThread
                        (
                            () =>
                            {
                                // Rechecks the state, since the option may have been turned off
                                // during the delay. For example, if IsOn = true is followed by
                                // IsOn = false within 10 ms, the off path clears the input and
                                // this callback returns without selecting or focusing.
                                if ( !this._isOn )
                                {
                                    return;
                                }

                                var radioOptionTextInput = ProfitLossTextInput.SelectionOptionTextInput as CiRadioOptionTextInput;
                                radioOptionTextInput?.SetAsSelected( true );
                                WithTextInput( ProfitLossTextInput, n => ClearTextField( n ), "Failed to clear text field." );
                                AnimateTableToNewHeight();

                                if ( !_ignoreRequestForFocus )
                                {
                                    WithTextInput
                                    (
                                        ProfitLossTextInput,
                                        input =>
                                        {
                                            // Tries three focus routes in turn, ending with the
                                            // input's own text field becoming first responder.
                                            input.Info.WeakCurrentView?.BecomeFirstResponder();
                                            ProfitLossTextInput.MakeFirstResponder();
                                            ProfitLossTextInput.InputTextField.BecomeFirstResponder();
                                        },
                                        "Failed to make input first responder."
                                    );
                                }
                            }
                        )
                    );
                }
                else
                {
                    // The off path runs at once, without the delay: it clears the text, deselects
                    // the radio option and resizes.
                    this._isOn = value;
                    WithTextInput( ProfitLossTextInput, n => ClearTextField( n ), "Failed to clear text field." );
                    (ProfitLossTextInput.SelectionOptionTextInput as CiRadioOptionTextInput)?.SetAsSelected( false );
                    AnimateTableToNewHeight();
                }

                this._isOn = value;
            }
        }

        #endregion


        #region Constructor & Destructor

        /// <summary>
        /// Called by the Obj-C runtime to instantiate objects. This is directly *after* the Outlets have been loaded
        /// </summary>
        /// <param name="handle">Objective-C object handle</param>
        protected TransactionLimitOptionTableViewCell(IntPtr handle)
            : base( handle )
        {
        }

        #endregion


        #region Overridden Methods

        /// <summary>
        /// Subscribes each time the cell is attached to a superview; a null superview means the
        /// cell is being detached, so the handler is removed.
        /// </summary>
        public override void WillMoveToSuperview(UIView newsuper)
        {
            base.WillMoveToSuperview( newsuper );

            if ( newsuper == null )
            {
                ProfitLossTextInput.LayoutChanged -= ProfitLossLayoutChanged;
                return;
            }

            // Removing before adding keeps exactly one subscription when the cell is attached
            // again, because removing a handler that is absent does nothing.
            ProfitLossTextInput.LayoutChanged -= ProfitLossLayoutChanged;
            ProfitLossTextInput.LayoutChanged += ProfitLossLayoutChanged;
        }

        public override void RemoveFromSuperview()
        {
            if ( Superview != null )
            {
                ProfitLossTextInput.LayoutChanged -= ProfitLossLayoutChanged;
            }

            base.RemoveFromSuperview();
        }

        #endregion


        #region IView Method Implementation

        public void SetIgnoreRequestForFocus()
        {
            this._ignoreRequestForFocus = true;
        }

        /// <summary>
        /// Clears the text and radio selection, then forces the off state. IsOn = false returns
        /// early when the option is already off, so _isOn and the focus flag are reset directly and
        /// the height update runs unconditionally.
        /// </summary>
        public void Reset()
        {
            WithTextInput( ProfitLossTextInput, n => ClearTextField( n ), "Failed to clear text field." );
            WithTextInput( ProfitLossTextInput, n => n.ClearSelectionState(), "Failed to clear radio options." );
            IsOn = false;
            this._isOn = false;
            this._ignoreRequestForFocus = false;
            AnimateTableToNewHeight();
        }

        #endregion


        #region Event Handlers

        protected override void BindCustom(MvxFluentBindingDescriptionSet<TransactionOptionTableViewCellBase<TTransactionLimitOption>, TTransactionLimitOption> set)
        {
        }

        private void ProfitLossLayoutChanged(object sender, EventArgs e)
        {
            AnimateTableToNewHeight();
        }

        #endregion


        #region Private Methods

        private void ClearTextField(CiDecimalTextInput field)
        {
            // A null field skips both calls; otherwise the decimal text is emptied first and the
            // input is then marked empty.
            field?.DecimalTextField.SetEmpty();
            field?.SetAsEmpty( true );
        }

        private void AnimateTableToNewHeight()
        {
            // Returns without doing anything when no table was supplied or the table has already
            // been collected.
            if ( this._tableViewWeakReference == null || !this._tableViewWeakReference.TryGetTarget( out var tableView ) )
            {
                return;
            }

            // An empty BeginUpdates/EndUpdates pair makes the table recompute its row heights and
            // animate to them without reloading any cell.
            tableView.BeginUpdates();
            tableView.EndUpdates();
        }

        #endregion
    }
}
