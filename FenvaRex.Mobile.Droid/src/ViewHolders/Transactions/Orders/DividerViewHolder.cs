/*
 * Three recycler row holders for an orders list: a plain divider row, a "good until" expiration
 * row bound to an OrderExpirationTypeOption, and an empty filler row. Each constructor looks up
 * child views by resource id, then colours them through a named colour key. Only the expiration
 * row has data bindings; they are deferred until a data context arrives.
 */
using Android.Runtime;
using Android.Views;
using FenvaRex.Domain.Web.Trading.Interfaces.Messages;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Presentation.Presenters.Platform.Interfaces;
using FenvaRex.Mobile.Core.Presentation.Presenters.Trading.Messages;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using SOLRIRO.TradeTicket.Shared.Models;
using FenvaRex.Mobile.Core.Converters.Transaction;
using FenvaRex.Mobile.Droid.Controls.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.Buttons;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders
{
    public class DividerViewHolder : MvxRecyclerViewHolder
    {
        private View _separator;

        /// <summary>
        /// The lookup must run before StyleViews, which dereferences the separator.
        /// </summary>
        public DividerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            StyleViews();
        }

        private void PrepareFields(View itemView)
        {
            _separator = itemView.FindViewById(Resource.Id.view_separator);
        }

        private void StyleViews()
        {
           _separator.SetBackgroundColor("separatorColor");
        }
    }

    /// <summary>
    /// Shows the expiration choice: a localized "GoodUntil" title and the option text.
    /// </summary>
    public class DMAOrderExpirationViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _titleLabel;
        private CiTextView _validToLabel;
        private View _separator;

        public DMAOrderExpirationViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
           
            PrepareFields(itemView);
            // DelayBind postpones Bind until the holder first gets a data context, so the bindings
            // target an OrderExpirationTypeOption. PrepareFields must come first because Bind uses
            // the label fields.
            this.DelayBind(Bind);
            StyleViews();
        }
       

        private void PrepareFields(View itemView)
        {
            _titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.item_order_expiration_title);
            _validToLabel = itemView.FindViewById<CiTextView>(Resource.Id.item_order_expiration_value);
            _separator = itemView.FindViewById(Resource.Id.view_separator);
        }

        private void StyleViews()
        {
            _separator.SetBackgroundColor("separatorColor");
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<DMAOrderExpirationViewHolder, OrderExpirationTypeOption>();
            set.Bind(_titleLabel).For(v => v.Text).To(po => po.LocalizationProvider["GoodUntil"]);
            // The whole option is passed to the converter, which builds the display text; binding
            // to the option itself means the text is recomputed only when the data context
            // changes.
            set.Bind(_validToLabel).For(v => v.Text).To(po => po).WithConversion<OrderExpirationTypeOptionToStringConverter>();
            set.Apply();
        }
    }

    public class EmptyViewHolder : MvxRecyclerViewHolder
    {
        /// <summary>
        /// No child views or bindings: only the row background is coloured.
        /// </summary>
        public EmptyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            itemView.SetBackgroundColor("backgroundColor");
        }
    }
}
