/*
 * Presents the account switcher as a cancelable dialog over the shell that slides in and closes on
 * an outside tap through CloseLinkedAccountsCommand. BeforeBinding looks up the views and builds
 * the adapter. The adapter's click command stores the tapped account in the view model and closes
 * the sheet. Bind then connects the list and the two add-account buttons to the view model. The
 * view model's flags decide which button shows, and both run AddLiveAccountCommand.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [MvxDialogFragmentPresentation(ActivityHostViewModelType = typeof(ShellViewModel), Cancelable = true, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.LinkedAccountsFragment")]
    public class LinkedAccountsFragment : SlideInOutFragment<LinkedAccountsViewModel>
    {
        LinkedAccountsAdapter _adapter;

        private CiTextView _titleLabel;
        private CiButton _largeAddAccountButton;
        private CiButton _addAccountButton;
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout _contentContainer;

        protected override int FragmentId => Resource.Layout.LinkedAccountsFragment;

        protected override int RootViewId => Resource.Id.contentContainer;
        
        protected override bool ShouldCloseOnTapOutside => true;

        protected override IMvxAsyncCommand CloseOnTappingOutsideCommand => ViewModel.CloseLinkedAccountsCommand;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // SetupViewProperties reads _contentContainer and _titleLabel, which are assigned only
            // in BeforeBinding. BeforeBinding therefore has to have run by this point, or these
            // fields are null.
            SetupViewProperties();
            return FragmentView;
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            var closeIcon = FindViewById<CiButton>(Resource.Id.closeIcon);
            var linkedAccountsRecyclerView = FindViewById<Controls.RecyclerViews.CiRecyclerView>(Resource.Id.linkedAccountsRecyclerView);
            _titleLabel = FindViewById<CiTextView>(Resource.Id.titleLabel);
            _largeAddAccountButton = FindViewById<CiButton>(Resource.Id.largeAddAccountButton);
            _addAccountButton = FindViewById<CiButton>(Resource.Id.addAccountButton);
            _contentContainer = FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.contentContainer);

            _adapter = new LinkedAccountsAdapter(BindingContext);
            // Execute re-checks the element type, so a non-account element does nothing; after a
            // selection the sheet closes by awaiting CloseBottomSheet.
            _adapter.ItemClick = new MvxAsyncCommand<ILinkedAccountsElement>(
                async element =>
            {
                if (element is ILinkedAccountPO linkedAccountElement)
                {
                    ViewModel.SelectedLinkedAccount = linkedAccountElement;
                    await CloseBottomSheet();
                }
            },
                element => element is ILinkedAccountPO linkedAccount && !linkedAccount.IsSelected);

            // The close icon does not go through the view model and closes the sheet directly.
            closeIcon.Click += async (sender, args) => { await CloseBottomSheet(); };

            linkedAccountsRecyclerView.SetAdapter(_adapter);
        }

        protected override void Bind()
        {
            base.Bind();

            var set = this.CreateBindingSet<LinkedAccountsFragment, LinkedAccountsViewModel>();
            // The binding targets the adapter's ItemsSource, since the adapter is the object
            // created in BeforeBinding.
            set.Bind(_adapter).For(v => v.ItemsSource).To(vm => vm.LinkedAccounts);
            //show and Bind largeAddAccountButton
            set.Bind(_largeAddAccountButton).For(v => v.Visibility).To(vm => vm.ShowAddAccountButtonForOneAccount).WithConversion<MvxVisibilityValueConverter>();
            set.Bind(_largeAddAccountButton).To(vm => vm.AddLiveAccountCommand);
            //show and Bind addAccountButton
            set.Bind(_addAccountButton).For(v => v.Visibility).To(vm => vm.ShowAddAccountButtonForMoreAccounts).WithConversion<MvxVisibilityValueConverter>();
            // MvxVisibilityValueConverter turns the two boolean flags into view visibility, so
            // ShowAddAccountButtonForOneAccount and ShowAddAccountButtonForMoreAccounts alone
            // decide which add button is shown.
            set.Bind(_addAccountButton).To(vm => vm.AddLiveAccountCommand);

            // Bindings in the set take effect only when Apply is called.
            set.Apply();
        }

        private void SetupViewProperties()
        {
            // The first two corner radii are 8 dp converted to pixels and the other two are 0; the
            // fill comes from the theme's secondaryBackgroundColor.
            _contentContainer.SetRoundedBackground(Context.DpToPx(8), Context.DpToPx(8), 0, 0, ThemeRepositoryLocator.Repository["secondaryBackgroundColor"].ToAndroidColor());

            // Texts are read once from localization keys, not bound; the two buttons use different
            // keys.
            _titleLabel.Text = ViewModel.LocalizationProvider["SwitchAccount"];

            _largeAddAccountButton.Text = ViewModel.LocalizationProvider["AddAccount"];
            _addAccountButton.Text = ViewModel.LocalizationProvider["AddAccount2"];
        }
    }
}
