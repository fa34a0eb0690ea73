/*
 * One row in the client financial overview settings list. A row can be a movable option, a
 * separator heading or an empty placeholder. The constructor finds the views and themes the border
 * and reorder icon. Bind then drives which section is visible from the
 * ClientFinancialOverviewOption flags. It also copies IsMovable, the option type and Order onto
 * the holder's own properties, so they can be read from the holder without casting its
 * DataContext.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.ClientFinancialOverview
{
    public class ClientFinancialOverviewViewHolder : MvxRecyclerViewHolder
    {
        private ConstraintLayout _firstLayout;
        private CiTextView _optionLabel;
        private ImageView _reorderIcon;
        private ConstraintLayout _secondLayout;
        private CiTextView _separatorLabel;
        private LinearLayout _linearLayout;
        private View _secondSeparator;

        public ClientFinancialOverviewViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
            context)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
        }

        public ClientFinancialOverviewOptionType CfoOptionType { get; set; }

        public bool IsMovable { get; set; }

        public int Order { get; set; }

        private void PrepareFields(View itemView)
        {
            _firstLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.firstLayout);
            _optionLabel = itemView.FindViewById<CiTextView>(Resource.Id.optionLabel);
            _reorderIcon = itemView.FindViewById<ImageView>(Resource.Id.reorderIcon);
            _secondLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.secondLayout);
            _separatorLabel = itemView.FindViewById<CiTextView>(Resource.Id.separatorLabel);
            _linearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout);
            _secondSeparator = itemView.FindViewById<View>(Resource.Id.secondSeparator);
        }

        private void StyleViews()
        {
            // The string arguments are theme keys and border style identifiers handled by the
            // SetBorderTheme extension.
            _firstLayout.SetBorderTheme("cfoSettingOptionBorderColor", "4_1");
            _reorderIcon.SetTintColor("draggableIconColor");
            _secondSeparator.SetBorderTheme("underlineColor", "4_1_8_2");
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<ClientFinancialOverviewViewHolder, ClientFinancialOverviewOption>();
            // With MvxVisibilityValueConverter, true gives Visible and false gives Gone. An option
            // with IsMovable true and IsSeparator false therefore shows only the first layout.
            set.Bind(_firstLayout).For(v => v.Visibility).To(vm => vm.IsMovable).WithConversion(new MvxVisibilityValueConverter());
            set.Bind(_optionLabel).For(v => v.Text).To(vm => vm.Text);
            set.Bind(_secondLayout).For(v => v.Visibility).To(vm => vm.IsSeparator).WithConversion(new MvxVisibilityValueConverter());
            // The separator label shows the same Text as the option label; the visible layout
            // decides which one the user sees.
            set.Bind(_separatorLabel).For(v => v.Text).To(vm => vm.Text);
            set.Bind(_linearLayout).For(v => v.Visibility).To(vm => vm.IsEmpty).WithConversion(new MvxVisibilityValueConverter());
            // The underline under the row follows IsVisible, independently of which section is
            // shown.
            set.Bind(_secondSeparator).For(v => v.Visibility).To(vm => vm.IsVisible).WithConversion(new MvxVisibilityValueConverter());

            // These bindings are applied together with the view bindings, so the holder's
            // properties stay in step with the current option.
            set.Bind(this).For(vh => vh.IsMovable).To(vm => vm.IsMovable);
            set.Bind(this).For(vh => vh.CfoOptionType).To(vm => vm.ClientFinancialOverviewOptionType);
            set.Bind(this).For(vh => vh.Order).To(vm => vm.Order);

            set.Apply();
        }


    }
}
