/*
 * Shows one selectable option in a settings list as a title, a tick image and a separator line.
 * Once a data context is set, the ISelectableOptionPO title fills the label, and IsSelected drives
 * both the label's state and whether the tick shows. The separator and tick colours come from
 * theme keys at construction.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Settings
{
    public class OptionViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _textLabel;
        private ImageView _tickImage;
        private View _separator;

        public OptionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            // Bind waits for the first data context. PrepareFields must run first, because both
            // Bind and StyleViews use the fields it sets.
            this.DelayBind(Bind);
            StyleViews();
        }

        private void PrepareFields(View itemView)
        {
            _textLabel      = itemView.FindViewById<CiTextView>(Resource.Id.textView);
            _tickImage      = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            _separator      = itemView.FindViewById<View>(Resource.Id.ViewSeparator);
        }

        private void StyleViews()
        {
            _separator.SetBackgroundColor("underlineColor");
            _tickImage.SetTintColor("iconColor");
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<OptionViewHolder, ISelectableOptionPO> set = this.CreateBindingSet<OptionViewHolder, ISelectableOptionPO>();
            set.Bind(_textLabel).For(v => v.Text).To(po => po.Title);
            set.Bind(_textLabel).For(v => v.State).To(po => po.IsSelected).WithConversion(new BoolToSelectionStateStateConverter());
            // MvxVisibilityValueConverter shows the tick when IsSelected is true and hides it with
            // Gone when it is false.
            set.Bind(_tickImage).For(v => v.Visibility).To(po => po.IsSelected).WithConversion(new MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter());
            set.Apply();
        }
    }
}
