/*
 * Shows a dialog list of knockout levels whose items, selection command, infinite-scroll loading
 * and separator colour are wired to the view model through MvvmCross bindings. OnCreateView builds
 * the adapter and the decoration before Bind runs, and registers the fragment as a global layout
 * listener on the list. Each layout pass can scroll to the selected level, and it caps the list
 * height at a fraction of the fragment's view. OnDestroyView removes the listener again.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Droid.Adapters.Transactions;
using FenvaRex.Mobile.Droid.Attributes;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Trades
{
    [MvxDialogFragmentPresentation(AddToBackStack = true, ActivityHostViewModelType = typeof(ShellViewModel), Cancelable = true)]
    [Register("fenvarex.mobile.droid.fragments.KnockoutLevelsFragment")]
    public class KnockoutLevelsFragment : SlideInOutFragment<KnockoutLevelsViewModel>, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// The view height is multiplied by this factor, not reduced by it, so a 2000px view gives
        /// a 700px maximum list height.
        /// </summary>
        private const float MaxHeightSubtraction = .35f;
        private SeparatorItemDecoration _itemDecoration;
        private KnockoutLevelsAdapter _knockoutLevelsAdapter;
        /// <summary>
        /// This is null until the first scroll, so the first layout pass always scrolls because an
        /// int height never equals null.
        /// </summary>
        private int? _lastRecyclerViewHeight;

        protected override int FragmentId => Resource.Layout.fragment_knockout_levels;
        protected override bool ShouldCloseOnTapOutside => true;
        protected override int RootViewId => Resource.Id.themedRootView;
        protected override bool ShouldShowBottomNavigationBar => false;
        protected override bool IgnoreBottomBarVisibilityChanges => true;
        protected override IMvxAsyncCommand CloseOnTappingOutsideCommand => ViewModel.DoneCommand;

        private CiRecyclerView KnockoutLevelsRecyclerView => FindViewById<CiRecyclerView>(Resource.Id.knockoutLevelsRecyclerView);
        private CiButton DoneButton => FindViewById<CiButton>(Resource.Id.doneButton);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _itemDecoration = new SeparatorItemDecoration();
            _itemDecoration.ShouldAddBottomSeparatorToLastItem = true;
            _itemDecoration.ShouldAddTopSeparatorToFirstItem = true;
            // The adapter and the decoration must exist before Bind, because the bindings target
            // these exact instances.
            _knockoutLevelsAdapter = new KnockoutLevelsAdapter(KnockoutLevelsRecyclerView, (IMvxAndroidBindingContext)BindingContext);
            KnockoutLevelsRecyclerView.SetAdapter(_knockoutLevelsAdapter);
            KnockoutLevelsRecyclerView.AddItemDecoration(_itemDecoration);
            KnockoutLevelsRecyclerView.HasFixedSize = true;
            // This makes OnGlobalLayout run after layout passes of the list's view tree.
            KnockoutLevelsRecyclerView?.ViewTreeObserver?.AddOnGlobalLayoutListener(this);

            Bind();
            return FragmentView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Unregistering stops later layout passes from calling into this fragment after its
            // view is gone.
            KnockoutLevelsRecyclerView?.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);
        }

        public void OnGlobalLayout()
        {
            ScrollToSelectedItem();

            // For example, a View.Height of 1600 gives a maxHeight of 560, so a 900px list is cut
            // to 560, while a 500px list returns unchanged.
            var maxHeight = View.Height * MaxHeightSubtraction;
            if (KnockoutLevelsRecyclerView.Height <= maxHeight)
                return;

            var layoutParams = KnockoutLevelsRecyclerView.LayoutParameters;
            if (layoutParams == null)
                return;

            // Assigning the parameters requests a new layout, which fires this callback again. The
            // changed height makes ScrollToSelectedItem scroll once more, and the list now fits
            // under the cap, so the method returns early.
            layoutParams.Height = (int)maxHeight;
            KnockoutLevelsRecyclerView.LayoutParameters = layoutParams;
        }

        private void Bind()
        {
            var _ = this.CreateBindingSet<KnockoutLevelsFragment, KnockoutLevelsViewModel>();

            // The separator colour is the theme's underline colour, converted to a platform
            // colour.
            _.Bind(_itemDecoration).For(i => i.SeparatorColor).To(vm => vm.ThemeRepository["underlineColor"]).WithConversion<PlatformColorConverter>();
            _.Bind(_knockoutLevelsAdapter).For(a => a.ItemsSource).To(vm => vm.KnockoutLevels);
            _.Bind(_knockoutLevelsAdapter).For(a => a.ItemClick).To(vm => vm.KnockoutLevelClickedCommand);
            // The infinite-scroll delegate runs the view model's load command and receives its
            // loading flag.
            _.Bind(_knockoutLevelsAdapter.InfiniteScrollRecyclerViewDelegate).For(a => a.LoadMoreItemsCommand).To(vm => vm.LoadMoreItemsCommand);
            _.Bind(_knockoutLevelsAdapter.InfiniteScrollRecyclerViewDelegate).For(a => a.IsLoadingMoreItems).To(vm => vm.IsLoadingMoreItems);
            _.Apply();
        }

        private void ScrollToSelectedItem()
        {
            // Scrolling happens only when the list height differs from the last scroll, so later
            // layout passes at the same height do not snap the list back to the selected level.
            if (KnockoutLevelsRecyclerView.Height == _lastRecyclerViewHeight)
                return;

            _lastRecyclerViewHeight = KnockoutLevelsRecyclerView.Height;
            _knockoutLevelsAdapter.ScrollToItem(ViewModel.SelectedKnockoutLevel);
        }
    }
}
