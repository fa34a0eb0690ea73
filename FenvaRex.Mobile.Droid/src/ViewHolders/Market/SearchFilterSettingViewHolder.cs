/*
 * Row holder for one search filter setting. It shows a title label and a CiSwitch, with the title
 * coloured from a theme key. The title text is bound to SearchFilterSettingPO.Title and the
 * switch's IsOn to Use. Field lookup and styling run in the constructor, and binding is deferred
 * until a data context is set.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Markets.Application.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
	public class SearchFilterSettingViewHolder : MvxRecyclerViewHolder
    {
        #region Private variables

        private TextView _titleLabel;
        private CiSwitch _switch;

        #endregion

        #region Constructors

        public SearchFilterSettingViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
        }

        #endregion

        #region Private methods

        private void PrepareFields(View itemView)
        {
            _titleLabel = itemView.FindViewById<TextView>(Resource.Id.titleLabel);
            // The switch is found under the id switchView, not under the field's name.
            _switch = itemView.FindViewById<CiSwitch>(Resource.Id.switchView);
        }

        private void StyleViews()
        {
            _titleLabel.SetTextColor("highEmphasisTextColor");
        }

        private void Bind()
        {
            // IsOn is tied to Use, so the switch always shows the item's current Use value.
            this.CreateBindingSet<SearchFilterSettingViewHolder, SearchFilterSettingPO>()
                .Bind(_titleLabel).For(v => v.Text).To(po => po.Title)
                .Bind(_switch).For(v => v.IsOn).To(po => po.Use)
                .Apply();
        }
        #endregion
    }
}
