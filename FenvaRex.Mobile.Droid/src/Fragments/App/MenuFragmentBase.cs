/*
 * Base for menu tab fragments. It fills a settings list from the view model's Items, wires an
 * account switcher to the view model's switcher object and commands, sets the page title and can
 * show a spotlight on the add funds entry. OnCreateView finds the views and creates the adapter
 * before calling Bind, which needs them. OnDestroyView disposes the switcher so the next
 * OnCreateView starts with a fresh one. Back presses are routed to TryFinishSpotlight.
 */
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Contracts.App;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Controls.Account;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Fragments.Settings;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.Fragments.App
{
    public class MenuFragmentBase<TViewModel> : TabFragmentBase<TViewModel>, IHandleBackButtonPressed
        where TViewModel : class, IMenuViewModel
    {
        #region Fieds

        private SettingsAdapter _adapter;
        private AccountSwitcher _accountSwitcher;
        private PageTitleWithOptionsView _pageTitleWithOptions;
        
        #endregion
        
        /// <summary>
        /// Resolved from the locator on each access, and used to match the add funds view by its
        /// localized content description.
        /// </summary>
        private ILocalizationProvider LocalizationProvider => LocalizationProviderLocator.LocalizationProvider;

        protected override int FragmentId => Resource.Layout.fragment_menu;
        
        protected override bool IsToolbarSeparatorVisible => true;
        
        protected override bool ShouldShowSpotlightOnResume => true;

        #region Methods


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The cast throws if the binding context is not an Android one. The adapter must exist
            // before Bind, which binds its ItemsSource.
            _adapter = new SettingsAdapter((IMvxAndroidBindingContext)BindingContext, new SettingsTemplateSelector());
            this.FindViewById<GroupingRecyclerView>(Resource.Id.rvMenu).SetAdapter(_adapter);
            this.FindViewById<ConstraintLayout>(Resource.Id.menuCell).SetBackgroundColor("primaryBackgroundColor");
            
            // Looked up with ?. on FragmentView, so a missing root or view leaves the field null.
            // The DataContext below is set only when the switcher exists.
            _accountSwitcher = FragmentView?.FindViewById<AccountSwitcher>(Resource.Id.accountSwitchButton);
            _pageTitleWithOptions = FragmentView?.FindViewById<PageTitleWithOptionsView>(Resource.Id.pageTitleWithOptions);

            if (_accountSwitcher is not null)
            {
                _accountSwitcher.DataContext = ViewModel.AccountSwitcherPO;
            }

            Bind();          

            return FragmentView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            
            // Disposed and cleared together with the view, so a recreated view takes its switcher
            // from the new layout.
            _accountSwitcher?.Dispose();
            _accountSwitcher = null;
        }
        
        public override bool CanShowSpotlight() 
            => base.CanShowSpotlight() && !SpotlightInteractor.HasBeenShown(SpotlightScreen.MoreMenuPage);

        public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            // Waits half a second and only then checks the hidden and already-shown state, so a
            // change during the wait still stops the spotlight.
            await Task.Delay(500);
            if (SpotlightInteractor.IsHidden(SpotlightScreen.MoreMenuPage) || !CanShowSpotlight()) return null;
            
            // Finds the view whose content description equals the localized AddFunds text and
            // wraps it as the spotlight target.
            var addFundsViewHolder = root
                                        .FindView<View>(x => x.ContentDescription == LocalizationProvider["AddFunds"])
                                        .ToCiBogusView(SpotlightPOs.MoreMenu.AddFunds);
            
            // Visibility is passed as a lambda, so the interactor reads IsVisible when it needs it
            // rather than at this moment.
            return SpotlightDroidInteractor.ShowSpotlightIfNeeded(SpotlightScreen.MoreMenuPage, 
                                                                           () => IsVisible,
                                                                           addFundsViewHolder);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<TViewModel>, TViewModel> set)
        {
            base.Bind(set);

            _ = set.Bind(_adapter)
                .For(a => a.ItemsSource)
                .To(vm => vm.Items);

            // OneTime means the command is read once at bind time, so a later replacement of
            // OpenAccountListCommand is not picked up.
            _ = set.Bind(_accountSwitcher)
                 .For(v => v.BindClick())
                 .To(vm => vm.OpenAccountListCommand)
                 .OneTime();

            // Enabled follows AccountSwitcherPO.ExpandEnabled, so the switcher does not take
            // clicks while expanding is disabled.
            _ = set.Bind(_accountSwitcher)
                    .For(v => v.Enabled)
                    .To(vm => vm.AccountSwitcherPO.ExpandEnabled);
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();
            
            // Requires _pageTitleWithOptions from OnCreateView, and takes the title from the view
            // model's provider under MenuTitle.
            _pageTitleWithOptions.Title = ViewModel.LocalizationProvider[LocalizationKeys.MenuTitle];
        }

        #endregion

        public bool TryHandleBackButton()
        {
            // The back press counts as handled exactly when TryFinishSpotlight returns true.
            return TryFinishSpotlight();
        }
    }
}
