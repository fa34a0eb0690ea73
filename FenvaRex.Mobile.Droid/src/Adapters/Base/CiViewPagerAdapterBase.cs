/*
 * Hosts pager tabs in a RecyclerView, where every page starts as an empty full-size FrameLayout
 * and its real content is inflated later through AsyncViewHolderBase.InflateContentAsync. When
 * first attached, the adapter asks for the initially selected tab. CreateTabContentView posts the
 * request through the attached RecyclerView. When the request runs, it either inflates a holder
 * already at that position or remembers the index in _tabsToLoad. OnBindViewHolder then uses up a
 * remembered index when that position is bound. The adapter is its own template selector, passing
 * view types through unchanged as layout ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Interfaces.Presentation;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    /// <summary>
    /// Subclasses supply only GetItemViewType. Tab content is loaded by the holders rather than by
    /// template inflation.
    /// </summary>
    public abstract class CiViewPagerAdapterBase : MvxRecyclerAdapter, IMvxTemplateSelector
    {
        #region Constructors

        protected CiViewPagerAdapterBase(
            Context context,
            IMvxAndroidBindingContext bindingContext,
            int initializeSelectedTabIndex) : base(bindingContext)
        {
            Context = context;
            _initializeSelectedTabIndex = initializeSelectedTabIndex;
        }

        protected CiViewPagerAdapterBase(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the adapter itself, so the subclass's GetItemViewType and the identity
        /// GetItemLayoutId below act as the template selector.
        /// </summary>
        public override IMvxTemplateSelector? ItemTemplateSelector => this;
        protected Context Context { get; }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// The returned value is used unchanged as the layout id by GetItemLayoutId.
        /// </summary>
        public abstract int GetItemViewType(object? forItemObject);

        #endregion

        #region Interface Implementations

        public int GetItemLayoutId(int fromViewType)
        {
            // Identity mapping: a view type is taken to already be a layout resource id.
            return fromViewType;
        }

        #endregion

        #region Overrides

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // Runs after the base binding, so a tab queued before its holder existed is inflated
            // once it is bound.
            LoadTabContentIfNeeded(holder, position);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create the actual tab content view based on the adapter context. 
        /// </summary>
        public void CreateTabContentView(int tabIndex)
        {
            // A negative index, such as -1 given as the initial selection, loads nothing.
            if (tabIndex < 0)
            {
                return;
            }

            // Expects the adapter to be attached, because it posts through _recyclerView; the post
            // defers the holder lookup until the RecyclerView's queue runs.
            _recyclerView.Post(() => CreateTabContentViewInternal(tabIndex));
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            _recyclerView = recyclerView;
            // Initialize runs its body once per adapter instance, so re-attaching does not request
            // the initial tab again.
            Initialize();
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
            // Cleared so that posted callbacks still pending find null and return without touching
            // the detached view.
            _recyclerView = null;
        }
        #endregion

        #region Methods

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // Every view type gets the same empty container; its content is filled later by the
            // async holder.
            return CreateEmptyRootView();
        }

        protected View CreateEmptyRootView()
        {
            return new FrameLayout(Context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            };
        }

        private void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }
            // Set before the request so a later attach cannot queue the initial tab a second time.
            _isInitialized = true;

            // post CreateTabContentView to make sure that the adapter is completely populated.
            CreateTabContentView(_initializeSelectedTabIndex);
        }

        /// <summary>
        /// Runs from the posted callback, after the RecyclerView has had a chance to lay out its
        /// children.
        /// </summary>
        private void CreateTabContentViewInternal(int tabIndex)
        {
            // it is possible that the view has been closed.(in preview mode)
            if (_recyclerView == null)
            {
                return;
            }

            // Always create tab content view when the the viewpager is created,
            // this will pre-load the tabview(will not lead to missing content when
            // after you swipe from the current tab to other tabs) but lead to
            // double creation of view initially.
            if (_recyclerView.FindViewHolderForAdapterPosition(tabIndex) is AsyncViewHolderBase viewHolder)
            {
                viewHolder.InflateContentAsync();
            }
            else
            {
                // The check keeps each index in the list at most once.
                if (!_tabsToLoad.Contains(tabIndex))
                {
                    _tabsToLoad.Add(tabIndex);
                }
            }
        }

        #endregion

        #region Field Accessors

        /// <summary>
        /// One-shot: the index is removed before inflating, so binding the same position again
        /// later does not reload it.
        /// </summary>
        private void LoadTabContentIfNeeded(RecyclerView.ViewHolder holder, int position)
        {
            if (!_tabsToLoad.Contains(position))
            {
                return;
            }

            _tabsToLoad.Remove(position);

            // A holder of another type still loses its pending index, but nothing is inflated for
            // it.
            if (holder is AsyncViewHolderBase ciViewHolder)
            {
                ciViewHolder.InflateContentAsync();
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Adapter positions waiting for their first bind before content is inflated.
        /// </summary>
        private readonly IList<int> _tabsToLoad = new List<int>();
        private readonly int _initializeSelectedTabIndex;
        private RecyclerView? _recyclerView;
        private bool _isInitialized;

        #endregion
    }
}
