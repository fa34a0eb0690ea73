/*
 * A cancelable dialog fragment lists search filter options from
 * SearchFilterSettingsViewModel.Items. OK is bound to BackCommand and Cancel to CancelCommand.
 * BeforeBinding looks up each view into a field and attaches the list adapter, and Bind,
 * SetupStyles and SetupTexts all read those fields, so they depend on it having run first. Each
 * row's layout is chosen by SearchFilterSettingsTemplateSelector. Colors are applied by theme key
 * and texts come from the localization provider.
 */
using System.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Observables;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors.Markets;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Markets.Application.ViewModels;
using FenvaRex.Mobile.Core.ViewModels;
namespace FenvaRex.Mobile.Droid.Fragments.Markets
{
    [CiDialogPresentation(
        true,
        null,
        false,
        Cancelable = true,
        AddToBackStack = true,
        ActivityHostViewModelType = typeof(ShellViewModel))]
    public class SearchFilterSettingsFragment : FadeInOutAlphaFragment<SearchFilterSettingsViewModel>
    {
        /// <summary>
        /// These view fields are filled in BeforeBinding and stay null until then.
        /// </summary>
        private FrameLayout _rootFrameLayout;
        private TextView _titleLabel;
        private TextView _subtitleLabel;
        private Controls.RecyclerViews.CiRecyclerView _optionRecycleView;
        private Button _okButton;
        private Button _cancelButton;

        protected override int FragmentId => Resource.Layout.SearchFilterSettingsFragment;

        protected override int WindowAnimationsStyle => Resource.Style.AnimatedDialog_Slide_Left_Right_Exit;

        protected override int DialogStyle => Resource.Style.TfDialog;

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            _rootFrameLayout = FindViewById<FrameLayout>(Resource.Id.RootFrameLayout);
            _titleLabel = FindViewById<TextView>(Resource.Id.TitleLabel);
            _subtitleLabel = FindViewById<TextView>(Resource.Id.SubTitleLabel);
            _optionRecycleView = FindViewById<Controls.RecyclerViews.CiRecyclerView>(Resource.Id.FilterRecyclerView);
            _okButton = FindViewById<Button>(Resource.Id.OkButton);
            _cancelButton = FindViewById<Button>(Resource.Id.CancelButton);

            // A hard cast, so a binding context that is not an IMvxAndroidBindingContext throws
            // here. The adapter uses this context for itself, while each cell gets its own context
            // in OnCreateViewHolder.
            var adapter = new SearchFilterAdapter((IMvxAndroidBindingContext)BindingContext, new SearchFilterSettingsTemplateSelector());
            _optionRecycleView.SetAdapter(adapter);
        }

        protected override void Bind()
        {
            var bindingSet = this.CreateBindingSet<SearchFilterSettingsFragment, SearchFilterSettingsViewModel>();

            bindingSet.Bind(_optionRecycleView).For(v => v.ItemsSource).To(vm => vm.Items);
            // OK runs BackCommand rather than a dedicated confirm command; Cancel has its own
            // CancelCommand.
            bindingSet.Bind(_okButton).To(vm => vm.BackCommand);
            bindingSet.Bind(_cancelButton).To(vm => vm.CancelCommand);

            bindingSet.Apply();
        }
        

        protected override void SetupStyles()
        {
            // These strings are theme color keys, handed to the SetBackgroundColor and
            // SetTextColor extension methods rather than used as raw colors.
            _rootFrameLayout.SetBackgroundColor("backgroundColor");
            _titleLabel.SetTextColor("tradeTextActiveColor");
            _subtitleLabel.SetTextColor("tradeTextMediumColor");

            // Both buttons use the clearColor key for their background and differ only in their
            // text color keys.
            _okButton.SetBackgroundColor("clearColor");
            _okButton.SetTextColor("searchFilterSettingsOkButtonTextColor");
            _cancelButton.SetBackgroundColor("clearColor");
            _cancelButton.SetTextColor("searchFilterSettingsCancelButtonTextColor");
        }


        protected override void SetupTexts()
        {
            _titleLabel.Text = LocalizationProviderLocator.LocalizationProvider["SearchWithin"];
            _subtitleLabel.Text = LocalizationProviderLocator.LocalizationProvider["AtLeastOneMustBeSelected"];
            // ToUpper follows the current culture's casing rules for the localized captions.
            _okButton.Text = LocalizationProviderLocator.LocalizationProvider["Ok"].ToUpper();
            _cancelButton.Text = LocalizationProviderLocator.LocalizationProvider["Cancel"].ToUpper();
        }
    }
}
