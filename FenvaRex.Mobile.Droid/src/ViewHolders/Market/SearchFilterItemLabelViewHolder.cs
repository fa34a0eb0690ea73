/*
 * Row holder for a single text label in search filters. The label's colour is set once from a
 * theme key, and its text is bound to BackPO.Text. The binding is deferred until a data context is
 * set.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
	public class SearchFilterItemLabelViewHolder : MvxRecyclerViewHolder
    {
        #region Private variables
        private TextView _textLabel;
        #endregion

        #region Constructors

        public SearchFilterItemLabelViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
            PrepareFields(itemView);
            // Lookup and styling run immediately, while Bind waits until the binding context has a
            // data context.
            this.DelayBind(Bind);
            StyleViews();
        }
        #endregion

        #region Private methods

        private void PrepareFields(View itemView)
        {
            // If the layout lacks textLabel, the field stays null and the styling and binding that
            // use it fail.
            _textLabel = itemView.FindViewById<TextView>(Resource.Id.textLabel);
        }

        private void StyleViews()
        {
            // The colour comes from a theme key, not from the bound item, so it is the same for
            // every row.
            _textLabel.SetTextColor("inputValueTextColor");
        }

        private void Bind()
        {
            this.CreateBindingSet<SearchFilterItemLabelViewHolder, BackPO>()
                .Bind(_textLabel).For(v => v.Text).To(po => po.Text)
                .Apply();
        }
        #endregion
    }
}
