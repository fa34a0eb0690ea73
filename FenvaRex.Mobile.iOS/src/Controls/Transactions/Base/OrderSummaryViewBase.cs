/*
 * Abstract UIView base for order summary views that take part in MvvmCross binding. It carries a
 * binding context and an IOrderSummaryV2PO DataContext, and offers empty virtual hooks for setup,
 * one-time values, binding, and constraint changes for hidden and visible states. Nothing here
 * calls the hooks; subclasses decide when they run.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Transactions.Base
{
    public abstract class OrderSummaryViewBase : UIView, IMvxBindingContextOwner
    {
        #region Life Cycle
        protected OrderSummaryViewBase() : base()
        {
        }

        protected OrderSummaryViewBase(System.Drawing.RectangleF bounds) : base(bounds)
        {
        }

        protected OrderSummaryViewBase(IntPtr handle) : base(handle)
        {
        }
        #endregion

        #region Fields
        #endregion
        public IMvxBindingContext BindingContext { set; get; }

        [MvxSetToNullAfterBinding]
        public IOrderSummaryV2PO DataContext { get; set; }

        #region Methods
        /// <summary>
        /// Both constraint hooks do nothing by default, so a subclass that can be hidden must
        /// override them to change its layout.
        /// </summary>
        public virtual void SetConstraintsForHiddenState()
        {

        }

        public virtual void SetConstraintsForVisibleState()
        {

        }

        protected virtual void Initialize()
        {
        }

        protected virtual void AssignOneTimeValues()
        {
        }

        protected virtual void Bind()
        {
        }
        #endregion
    }
}
