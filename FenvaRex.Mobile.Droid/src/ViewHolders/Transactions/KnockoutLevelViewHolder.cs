/*
 * Shows one knockout level as a list row. The constructor looks up the text view and icon,
 * schedules the bindings and applies theme colours. Binding pushes the item's formatted value into
 * the text and its selection flag into IsSelected. IsSelected in turn switches the text view
 * between its selected and normal states.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions
{
    public class KnockoutLevelViewHolder : MvxRecyclerViewHolder
    {
        #region Private Fields

        private CiTextView _knockoutLevelTextView;
        private ImageView _knockoutLevelImage;
        private bool _isSelected;
        #endregion

        #region Constructors

        /// <summary>
        /// Field lookup must come first, because both StyleViews and the deferred Bind read the
        /// fields it fills. Bind is deferred through DelayBind rather than run here directly.
        /// </summary>
        public KnockoutLevelViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            this.DelayBind(this.Bind);
            StyleViews();
        }
        #endregion

        #region Private Methods

        private void PrepareFields(View itemView)
        {
            _knockoutLevelTextView = itemView.FindViewById<CiTextView>(Resource.Id.knockoutLevelTextView);
            _knockoutLevelImage = itemView.FindViewById<ImageView>(Resource.Id.knockoutLevelImage);
        }

        private void StyleViews()
        {
            this.ItemView.SetBackgroundColor("secondaryBackgroundColor");
            _knockoutLevelImage.SetTintColor("knockoutLevelIconColor");
        }

        #endregion
        protected KnockoutLevelViewHolder(System.IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        #region Public Properties
        /// <summary>
        /// Bound from the item's IsSelected. The setter restyles the text view on every assignment,
        /// even when the value has not changed.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _knockoutLevelTextView.State = value ? CiTextViewState.Selected : CiTextViewState.Normal;
                _isSelected = value;
            }
        }

        #endregion
        private void Bind()
        {
            var set = this.CreateBindingSet<KnockoutLevelViewHolder, KnockoutLevelPO>();
            set.Bind(this).For(v => v.IsSelected).To(po => po.IsSelected);
            set.Bind(_knockoutLevelTextView).To(po => po.FormattedValue.FormattedValue);
            set.Apply();
        }
    }
}
