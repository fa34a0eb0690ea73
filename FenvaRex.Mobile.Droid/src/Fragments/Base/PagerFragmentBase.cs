/*
 * Hosts a ViewPager whose pages come from a BindableFragmentPagerAdapter, with a fixed-width tab
 * layout tied to it. The adapter is created in OnCreate using the child fragment manager and
 * CreateFragmentForViewModel. OnCreateView attaches the adapter and tab layout, then runs
 * InitializeFields and Bind. A view model can switch pages through ChangeTabInteraction, and back
 * presses are forwarded to the current page.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using MvvmCross.Base;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class PagerFragmentBase<TViewModel, TCollectionItem> : FragmentBase<TViewModel>,
                                                                            IHandleBackButtonPressed
        where TViewModel : class, IViewModelBase
        where TCollectionItem : class
    {
        /// <summary>
        /// Created in OnCreate so it already exists when OnCreateView assigns it to the pager.
        /// </summary>
        protected BindableFragmentPagerAdapter<TCollectionItem> ViewPagerAdapter;

        private IMvxInteraction<int> _changeTabInteraction;

        protected abstract int ViewPagerId { get; }

        protected abstract int TabLayoutId { get; }

        protected abstract void Bind();

        protected abstract CiViewPagerFragmentInfo CreateFragmentForViewModel(TCollectionItem viewModel);

        /// <summary>
        /// The setter moves the handler from the old interaction to the new one, so only the
        /// current one switches tabs; assigning null just unsubscribes.
        /// </summary>
        public IMvxInteraction<int> ChangeTabInteraction
        {
            get => _changeTabInteraction;
            set
            {
                if (_changeTabInteraction != null)
                {
                    _changeTabInteraction.Requested -= OnChangeTabRequested;
                }

                _changeTabInteraction = value;

                if (_changeTabInteraction != null)
                {
                    _changeTabInteraction.Requested += OnChangeTabRequested;
                }
            }
        }

        /// <summary>
        /// Looked up again on every access rather than cached.
        /// </summary>
        protected ViewPager ViewPager => FindViewById<ViewPager>(ViewPagerId);

        protected FixedWidthTabLayout FixedWidthTabLayout => FindViewById<FixedWidthTabLayout>(TabLayoutId);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ViewPagerAdapter = new BindableFragmentPagerAdapter<TCollectionItem>(ChildFragmentManager,
                                                                                 CreateFragmentForViewModel);
        }

        public override View OnCreateView(LayoutInflater inflater,
                                          ViewGroup container,
                                          Bundle savedInstanceState)
        {
            // The base call's return value is ignored; this method relies on it to create
            // FragmentView, which is returned below.
            base.OnCreateView(inflater, container, savedInstanceState);

            ViewPager.Adapter = ViewPagerAdapter;
            FixedWidthTabLayout.ViewPager = ViewPager;

            InitializeFields();
            Bind();

            return FragmentView;
        }

        /// <summary>
        /// Returns true only when the current page implements IHandleBackButtonPressed and handles
        /// the press. Web browser pages not marked as pager-aware are skipped and return false.
        /// </summary>
        public bool TryHandleBackButton()
        {
            var currentItem = ViewPagerAdapter.GetItem(ViewPager.CurrentItem);

            if (ShouldIgnoreFragmentUsedInPager(currentItem))
            {
                return false;
            }

            return (currentItem as IHandleBackButtonPressed)?.TryHandleBackButton() ?? false;
        }

        protected virtual void InitializeFields()
        {
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // Clearing first leaves exactly one listener, the tab layout, even after repeated
            // attach calls.
            ViewPager.ClearOnPageChangeListeners();
            ViewPager.AddOnPageChangeListener(FixedWidthTabLayout);

            if (_changeTabInteraction != null)
            {
                // Removing before adding keeps a single subscription even if the setter already
                // subscribed.
                _changeTabInteraction.Requested -= OnChangeTabRequested;
                _changeTabInteraction.Requested += OnChangeTabRequested;
            }
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            ViewPager.ClearOnPageChangeListeners();

            if (_changeTabInteraction != null)
            {
                _changeTabInteraction.Requested -= OnChangeTabRequested;
            }
        }

        private void OnChangeTabRequested(object sender,
                                          MvxValueEventArgs<int> e)
        {
            // e.Value is the page index; false switches pages without the smooth-scroll animation.
            ViewPager?.SetCurrentItem(e.Value, false);
        }

        private static bool ShouldIgnoreFragmentUsedInPager(Fragment fragment)
        {
            // A page that implements both interfaces is not ignored and gets the back press.
            return fragment is IWebBrowserFragmentBase && !(fragment is IHandleBackButtonPressedInPagerBase);
        }
    }
}
