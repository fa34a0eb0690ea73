/*
 * Shows a markets search screen: a horizontal strip of tag chips sits above a tabbed pager, and
 * each tab hosts a MarketsListFragment for one popularity-type view model. OnCreateView decorates
 * the tag list, sets its column layout manager and adapter, and turns on the options menu. Bind
 * runs from OnCreateOptionsMenu, after the first menu item has been captured. Through binding, the
 * view model's SelectedCollectionItem flows into SelectedViewModel, and its setter rebinds the
 * shared loading view to one of two busy handlers. Tapping the search menu item runs the view
 * model's search command.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Droid.Adapters.Markets;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.LayoutManagers;
using FenvaRex.Mobile.Core.ViewModels;
using SOLRIRO.Markets.Application.ViewModels;
using SOLRIRO.Markets.Application.ViewModels.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using SOLRIRO.Markets.Contracts.Services;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Droid.Adapters.Base;

namespace FenvaRex.Mobile.Droid.Fragments.Markets
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.DetailFragmentContainer, popBackStackOnNavigate: MvxPopBackStack.Inclusive, AddToBackStack = true)]
    public class MarketsSearchInnerTagFragment : PagerFragmentBase<MarketsSearchInnerTagViewModel, IMarketsPopularityTypeViewModel>
    {
        // ************************************************************************
        // Fields
        // ************************************************************************

        private const int TagsColumns = 3;

        /// <summary>
        /// Backing field for the tab selection that the binding pushes in from
        /// SelectedCollectionItem.
        /// </summary>
        private IMarketsPopularityTypeViewModel _selectedViewModel;
        /// <summary>
        /// Taken as the first item of the inflated menu, so it depends on SearchMenu listing the
        /// search entry first.
        /// </summary>
        private IMenuItem _searchMenuItem;

        // ************************************************************************
        // Properties inherited from PagerFragmentBase
        // ************************************************************************

        public IMarketsPopularityTypeViewModel SelectedViewModel
        {
            get
            {
                return _selectedViewModel;
            }
            set
            {
                // BindLoadingView reads ViewModel.SelectedCollectionItem rather than this value.
                // It therefore relies on the view model already holding the new selection, which
                // is the case when the value arrives through the binding.
                _selectedViewModel = value;

                BindLoadingView();
            }
        }

        protected override int FragmentId => Resource.Layout.MarketsSearchInnerTagFragment;

        protected override int ViewPagerId => Resource.Id.ViewPager;

        protected override int TabLayoutId => Resource.Id.FixedWidthTabLayout;

        protected override int? MenuResourceId => Resource.Menu.SearchMenu;

        /// <summary>
        /// Returns false because the loading view is bound in this class by BindLoadingView, with
        /// the busy flag chosen per selected tab.
        /// </summary>
        protected override bool ShouldBindLoadingView => false;

        protected override bool IsToolbarSeparatorVisible => true;

        /// <summary>
        /// Looked up by id on each access instead of being cached.
        /// </summary>
        private MvxRecyclerView TagsRecyclerView => FindViewById<MvxRecyclerView>(Resource.Id.TagsRecyclerView);

        /// <summary>
        /// A view id, not a view; BindAndSetToView uses it as the placeholder to show the loader
        /// in.
        /// </summary>
        private int LoaderPlaceholderView => Resource.Id.LoaderPlaceholderContainer;

        // ************************************************************************
        // Methods inherited from PagerFragmentBase
        // ************************************************************************

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call has to run first because it supplies FragmentView. Its own return
            // value is discarded, and FragmentView is returned below instead.
            base.OnCreateView(inflater, container, savedInstanceState);

            InitTagsRecyclerView(FragmentView);

            // Without this, OnCreateOptionsMenu would not be called, and that is where Bind runs,
            // so no bindings would be applied.
            HasOptionsMenu = true;

            return FragmentView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            _searchMenuItem = menu.GetItem(0);
            Bind();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the search item runs the command; every item, this one included, still goes to
            // the base handler, whose result is returned.
            if (item.ItemId == Resource.Id.SearchMenuItem)
            {
                ViewModel.SearchMarketsCommand.Execute();
            }

            return base.OnOptionsItemSelected(item);
        }

        // ************************************************************************
        // Methods inherited from FragmentBase
        // ************************************************************************

        protected override void Bind()
        {
            var bindingSet = this.CreateBindingSet<MarketsSearchInnerTagFragment, MarketsSearchInnerTagViewModel>();

            // Updates to SelectedCollectionItem reach the SelectedViewModel setter, which in turn
            // rebinds the loading view.
            bindingSet.Bind(this).For(v => v.SelectedViewModel).To(vm => vm.SelectedCollectionItem);

            bindingSet.Bind(TagsRecyclerView).For(v => v.ItemsSource).To(vm => vm.TagsPO.MarketTags);

            bindingSet.Bind(TagsRecyclerView).For(v => v.ItemClick).To(vm => vm.TagsPO.TagSelectionCommand);

            // The pager adapter and the tab layout are both fed CollectionItems, and the tabs also
            // share SelectedCollectionItem, so tabs and pages line up by position.
            bindingSet.Bind(ViewPagerAdapter).For(vp => vp.ItemsSource).To(v => v.CollectionItems);

            bindingSet.Bind(FixedWidthTabLayout).For(v => v.ItemsSource).To(vm => vm.CollectionItems);
            bindingSet.Bind(FixedWidthTabLayout).For(v => v.SelectedItem).To(vm => vm.SelectedCollectionItem);
            bindingSet.Bind(FixedWidthTabLayout).For(v => v.BindVisible()).To(vm => vm.IsTabsSelectionVisible);

            bindingSet.Apply();
        }

        protected override CiViewPagerFragmentInfo CreateFragmentForViewModel(IMarketsPopularityTypeViewModel viewModel)
        {
            // Each page is a MarketsListFragment named after that class, with the view model's
            // Title as the tab title; a null view model gives a null title.
            return this.CreateFragmentForViewPager(viewModel?.Title, nameof(MarketsListFragment), typeof(MarketsListFragment), viewModel);
        }

        // ************************************************************************
        // Methods
        // ************************************************************************

        private void InitTagsRecyclerView(View view)
        {
            var spacing = Resources.GetDimensionPixelSize(Resource.Dimension.Spacing_2X);
            var horizontalPadding = Resources.GetDimensionPixelSize(Resource.Dimension.View_Margin);

            // The same spacing and padding values are later passed to the layout manager, so the
            // way it sizes the three columns matches the gaps the decorators add.
            var spacingDecorator = new SpacingItemDecoration(spacing, ItemDecorationOrientation.Horizontal, ItemDecorationListOrientation.Horizontal);
            var firstViewPadding = new FirstItemPaddingDecoration(horizontalPadding, ItemDecorationOrientation.Horizontal);
            var lastViewPadding = new LastItemPaddingDecoration(horizontalPadding, ItemDecorationOrientation.Horizontal);

            TagsRecyclerView.AddItemDecoration(spacingDecorator);
            TagsRecyclerView.AddItemDecoration(firstViewPadding);
            TagsRecyclerView.AddItemDecoration(lastViewPadding);

            TagsRecyclerView.SetLayoutManager(new LinearLayoutWithColumnsManager(Context, TagsColumns, spacingDecorator.Spacing, firstViewPadding.Padding, lastViewPadding.Padding));

            // The "as" cast yields null if the binding context is not an
            // IMvxAndroidBindingContext.
            TagsRecyclerView.Adapter = new MarketTagRecyclerAdapter(BindingContext as IMvxAndroidBindingContext);
        }

        private void BindLoadingView()
        {
            // Items are compared by reference, and the first collection item counts as the popular
            // tab. With CollectionItems [popular, all] and the second one selected, the loader
            // follows AllMarketsBusyHandler. ElementAt(0) throws if CollectionItems is empty.
            if (ViewModel.SelectedCollectionItem == ViewModel.CollectionItems.ElementAt(0))
            {
                LoadingView.BindAndSetToView<MarketsSearchInnerTagViewModel>(vm => vm.PopularMarketsBusyHandler.IsBusy, LoaderPlaceholderView);
            }
            else
            {
                LoadingView.BindAndSetToView<MarketsSearchInnerTagViewModel>(vm => vm.AllMarketsBusyHandler.IsBusy, LoaderPlaceholderView);
            }
        }
    }
}
