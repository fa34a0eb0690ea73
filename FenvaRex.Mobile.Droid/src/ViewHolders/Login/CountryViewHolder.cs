/*
 * Displays one country in a login country list, as a label with the country and dialing code, an
 * outlined border and a check icon. The constructor finds the views and applies unselected
 * styling. It also tints the check icon, then defers binding. The presentation object's IsSelected
 * is pushed into this holder's IsSelected property, which swaps the outline color and the label's
 * color state. The same value also drives the check icon's visibility, so the icon and the outline
 * change together.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Converters;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.ExtensionMethods;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

namespace FenvaRex.Mobile.Droid.ViewHolders.Login
{
    public class CountryViewHolder : MvxRecyclerViewHolder
    {
        /// <summary>
        /// Starts false to match the unselected outline that StyleViews draws. A first bound value
        /// of false is therefore skipped by the equality check.
        /// </summary>
        private bool _isSelected;
        private View _outline;
        private CiTextView _countryInfoLabel;
        private ImageView _checkIcon;

        public CountryViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            StyleViews();
            this.DelayBind(Bind);
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Returning early on an unchanged value avoids rebuilding the border each time the
                // binding repeats the same value.
                if (_isSelected == value)
                {
                    return;
                }
                
                _isSelected = value;

                if (_isSelected)
                {
                    // Colors are passed as theme keys, not literal colors. The selected key is the
                    // same one used to tint the check icon.
                    UpdateOutlineColor("countryListItemSelectedColor");
                    _countryInfoLabel.State = CiTextView.ColoursState.Selected;
                }
                else
                {
                    UpdateOutlineColor("countryListItemUnselectedColor");
                    _countryInfoLabel.State = CiTextView.ColoursState.UnSelected;
                }
            }
        }

        private void PrepareFields(View itemView)
        {
            _outline = itemView.FindViewById<View>(Resource.Id.login_country_item_outline);
            _countryInfoLabel = itemView.FindViewById<CiTextView>(Resource.Id.login_country_item_label);
            _checkIcon = itemView.FindViewById<ImageView>(Resource.Id.login_country_item_check);
        }
        
        private void StyleViews()
        {
            _checkIcon.SetTintColor("countryListItemSelectedColor");
            UpdateOutlineColor("countryListItemUnselectedColor");
        }

        private void UpdateOutlineColor(string colorString)
        {
            // Each call builds new border properties from the item's context, with a 4 dp corner
            // radius and a 1 dp border width.
            _outline.SetBorderTheme(colorString, new BorderProperties(ItemView.Context, solidCornerRadiusDp: 4, borderWidthDp: 1));
        }
        
        private void Bind()
        {
            var bindingSet = this.CreateBindingSet<CountryViewHolder, ICountryInfoPO>();

            // The label is set only once, so it does not follow later changes to the formatted
            // country text.
            bindingSet.Bind(_countryInfoLabel)
                .For(v => v.Text)
                .To(po => po.FormattedCountryWithDialingCode)
                .OneTime();

            // Binding to this targets the IsSelected setter above, so a selection change restyles
            // the row's outline and label.
            bindingSet.Bind(this)
                .For(v => v.IsSelected)
                .To(po => po.IsSelected);


            // IsSelected also drives the check icon through BoolToInvisibleConverter.
            bindingSet.Bind(_checkIcon)
                .For(v => v.Visibility)
                .To(po => po.IsSelected)
                .WithConversion<BoolToInvisibleConverter>();

            bindingSet.Apply();
        }
    }
}
