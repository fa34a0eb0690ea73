/*
 * A positions-aggregate view holder that behaves like its base except that it overrides
 * AddEditMenu to return true. Both constructors pass straight through: one takes the view, binding
 * context and adapter, and the other takes a JNI handle.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Positions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using SOLRIRO.Portfolio.Contracts.Interfaces;
using Android.Content;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions
{
    public class NfaUserPositionsAggregateViewHolder : PositionsAggregateViewHolder
    {
        public NfaUserPositionsAggregateViewHolder(View itemView, IMvxAndroidBindingContext context,
            PortfolioAdapter portfolioAdapter) : base(itemView, context, portfolioAdapter)
        {
        }

        /// <summary>
        /// Handle-based constructor used by the Xamarin.Android runtime when it must wrap an
        /// existing Java peer; it adds nothing beyond the base.
        /// </summary>
        public NfaUserPositionsAggregateViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        /// <summary>
        /// A fixed true rather than per-instance state, so every holder of this type asks the base
        /// for the edit menu.
        /// </summary>
        protected override bool AddEditMenu => true;
    }
}
