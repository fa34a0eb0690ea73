/*
 * Adds a corporate action type label to the closed-order row. The label is looked up with the base
 * views and bound after the base bindings, in the same binding set.
 */
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders
{
    public class OrderClosedWithCorporateActionViewHolder : OrderClosedViewHolder
    {
        private CiTextView _corporateActionTypeTextView;

        public OrderClosedWithCorporateActionViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected OrderClosedWithCorporateActionViewHolder(System.IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body; the base call
        /// stays first so the shared views exist.
        /// </summary>
        protected override void InitializeViews()
        {
            base.InitializeViews();
            _corporateActionTypeTextView = ItemView.FindViewById<CiTextView>(Resource.Id.corporateActionTypeTextView);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<OrderClosedViewHolder, IClosedOrderPO> set)
        {
            base.Bind(set);
            // No For is given, so the target is the default property that MvvmCross binds for this
            // view type, read once.
            set.Bind(_corporateActionTypeTextView).To(po => po.CorporateActionType).OneTime();
            // Visibility comes from HasCorporateActionType through BoolToInvisibleConverter with
            // ViewStates.Gone as its parameter, so a hidden label takes no layout space.
            set.Bind(_corporateActionTypeTextView)
                .For(v => v.Visibility)
                .To(po => po.HasCorporateActionType)
                .WithConversion<BoolToInvisibleConverter>(ViewStates.Gone)
                .OneTime();
        }
    }
}
