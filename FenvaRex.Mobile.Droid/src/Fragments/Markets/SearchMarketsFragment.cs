/*
 * A market search screen: a search bar drives a recycler list of markets, and tapping an entry
 * runs MarketSelectedCommand. OnCreateView builds the adapter, gives the list a shared recycled
 * view pool, adds a separator and then calls Bind, which wires items, clicks, header visibility
 * and separator color. On the first resume the search field takes focus and the keyboard is forced
 * open. Every resume sets soft input to AdjustNothing, and pause hides the keyboard and restores
 * the default mode. A touch on the list hides the keyboard while the search field has focus,
 * without consuming the touch.
 */
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using FenvaRex.Mobile.Droid.Adapters.Markets;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Services;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.ViewModels;
using SOLRIRO.Markets.Application.ViewModels;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using FenvaRex.Mobile.Droid.Converters.Transactions;
using FenvaRex.Mobile.Droid.Converters.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Markets
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.DetailFragmentContainer, popBackStackOnNavigate:MvxPopBackStack.Inclusive, AddToBackStack = true)]
    public class SearchMarketsFragment : FragmentBase<SearchMarketsViewModel>
    {
        // ************************************************************************
        // Fields
        // ************************************************************************

        private readonly ICiRecyclerViewPoolsManager _ciRecyclerViewPoolsManager = Mvx.IoCProvider.Resolve<ICiRecyclerViewPoolsManager>();

        /// <summary>
        /// False until the first OnResume. It is an instance field, so a newly created fragment
        /// focuses the search field again.
        /// </summary>
        private bool _firstTimeShown;
        /// <summary>
        /// Created in OnCreateView before Bind, since the bindings target it.
        /// </summary>
        private MarketsSearchAndBrowseAdapter _marketsAdapter;
        /// <summary>
        /// Kept from AddItemSeparator so that its SeparatorColor can be bound.
        /// </summary>
        private SeparatorItemDecoration _itemSeparator;

        // ************************************************************************
        // Properties inherited from FragmentBase
        // ************************************************************************

        public override string ScreenName => "Search Markets";

        protected override bool IsBottomBarVisible => true;

        protected override int FragmentId => Resource.Layout.SearchMarketsFragment;

        /// <summary>
        /// MarketsHeader, SearchBar and MarketsRecyclerView are looked up by id on each access
        /// instead of being cached.
        /// </summary>
        private View MarketsHeader => FindViewById<View>(Resource.Id.MarketsHeader);

        private CiSearchBar SearchBar => FindViewById<CiSearchBar>(Resource.Id.SearchBar);

        private Controls.RecyclerViews.CiRecyclerView MarketsRecyclerView => FindViewById<Controls.RecyclerViews.CiRecyclerView>(Resource.Id.MarketsRecyclerView);

        // ************************************************************************
        // Methods inherited from FragmentBase
        // ************************************************************************


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _marketsAdapter = new MarketsSearchAndBrowseAdapter((IMvxAndroidBindingContext)BindingContext);

            // The pool comes from a shared manager under SimpleMarketPool, so row views may be
            // reused with other lists that ask for the same pool.
            MarketsRecyclerView.SetRecycledViewPool(_ciRecyclerViewPoolsManager.GetPoolFor(CiRecyclerViewPoolsManager.SimpleMarketPool));

            // Must be set before SetAdapter, because a RecyclerView adapter throws if stable ids
            // change once observers are registered.
            _marketsAdapter.HasStableIds = true;

            MarketsRecyclerView.SetAdapter(_marketsAdapter, false);

            _itemSeparator = MarketsRecyclerView.AddItemSeparator(true, true);

            // Runs only after the adapter and separator exist, because the bindings in Bind(set)
            // point at both.
            Bind();

            return FragmentView;
        }

        protected override void SetupColors()
        {
            base.SetupColors();

            FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.ConstraintLayout).SetBackgroundColor("primaryBackgroundColor");

            FindViewById<ImageView>(Resource.Id.SearchIcon).SetTintColor("iconColor");
        }

        public override void OnResume()
        {
            base.OnResume();

            if (_firstTimeShown == false)
            {
                // Post defers the focus request until the edit text has been laid out. The flag
                // keeps later resumes, such as returning from a market, from reopening the
                // keyboard.
                SearchBar.SearchEditText.Post(FocusSearchField);
                _firstTimeShown = true;
            }

            // Applied on every resume so the keyboard neither resizes nor pans this layout;
            // OnPause puts the default back so other screens are not affected.
            Activity.ChangeSoftInputMode(SoftInput.AdjustNothing);
        }

        public override void OnPause()
        {
            base.OnPause();

            Activity.HideSoftKeyboard();
            Activity.SetDefaultSoftInputMode();
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // The handler is added here and removed in DetachEvents, and keeping that pairing
            // stops it from being subscribed twice.
            MarketsRecyclerView.Touch += MarketsRecyclerViewOnTouch;
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            MarketsRecyclerView.Touch -= MarketsRecyclerViewOnTouch;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<SearchMarketsViewModel>, SearchMarketsViewModel> set)
        {
            base.Bind(set);
            set.Bind(_marketsAdapter).For(p => p.ItemClick).To(vm => vm.MarketSelectedCommand);
            set.Bind(_marketsAdapter).For(p => p.ItemsSource).To(vm => vm.Items);
            // The converter maps the MarketSearchResult value to the header's Visibility.
            set.Bind(MarketsHeader).For(s => s.Visibility).To(vm => vm.MarketSearchResult).WithConversion<MarketSearchResultToMarketsHeaderVisibilityConverter>();
            // The separator color follows the underlineColor theme key, turned into a platform
            // color by PlatformColorConverter.
            set.Bind(_itemSeparator).For(i => i.SeparatorColor).To(vm => vm.ThemeRepository["underlineColor"]).WithConversion<PlatformColorConverter>();
        }

        private void MarketsRecyclerViewOnTouch(object sender, View.TouchEventArgs e)
        {
            // Leaving the touch unhandled lets the list still scroll and deliver item clicks.
            e.Handled = false;

            if (SearchBar.SearchEditText.IsFocused)
            {
                Context.HideSoftKeyboard();
            }
        }

        private void FocusSearchField()
        {
            // The callback runs later through Post, so SearchBar is checked again; the lookup can
            // then find nothing.
            if (SearchBar != null)
            {
                SearchBar.SearchEditText.RequestFocus();
                // ShowFlags.Forced keeps the keyboard open until it is hidden explicitly, which
                // OnPause and the list touch handler do.
                Context.GetInputMethodManager().ShowSoftInput(SearchBar.SearchEditText, ShowFlags.Forced);
            }
        }
    }
}
