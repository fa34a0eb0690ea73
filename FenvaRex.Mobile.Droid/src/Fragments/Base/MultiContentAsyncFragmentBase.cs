/*
 * Inflates a tree of content layouts off the main thread once the fragment view exists, then
 * places them in their containers with a fade-in. LoadContentAsync flattens the ContentInfos tree
 * into one list and requests every layout. Each callback stores its view, and only when every
 * entry has a view does OnInflated add the top-level items, with AddContent recursing into their
 * children. OnContentLayoutInflated then finds views, attaches events and binds. If inflation
 * finishes while paused, placement waits and OnResume retries it. OnDestroyView disposes the views
 * and resets state so a recreated view starts over.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.OS;
using Android.Views;
using AndroidX.AsyncLayoutInflater.View;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.Models;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class MultiContentAsyncFragmentBase<TViewModel> : FragmentBase<TViewModel>
        where TViewModel : class, IViewModelBase
    {
        /// <summary>
        /// Fade-in length in milliseconds for each added view.
        /// </summary>
        private const int FadeDuration = 100;
        /// <summary>
        /// Delay in milliseconds before OnInflated when ShouldDelayOnInflated is true.
        /// </summary>
        private const int AddSubviewDelayMs = 100;

        /// <summary>
        /// Every entry of the ContentInfos tree in pre-order. Completion checks scan it for entries
        /// whose View is still null.
        /// </summary>
        private readonly List<InflatableViewInfo> _flattenedContentInfos = new List<InflatableViewInfo>();

        private AsyncLayoutInflater _asyncLayoutInflater;
        /// <summary>
        /// Set when inflation completed while the fragment was paused, so OnResume knows placement
        /// is still pending.
        /// </summary>
        private bool _initializationStopped;
        private bool _paused;
        /// <summary>
        /// Stops content from being added twice, for example when both OnResume and a delayed post
        /// reach OnInflated.
        /// </summary>
        private bool _contentIsAdded;

        protected abstract IList<InflatableViewInfo> ContentInfos { get; }

        /// <summary>
        /// Becomes true only after OnContentLayoutInflated has run, and is reset in OnDestroyView.
        /// </summary>
        protected override bool ShouldAttachEventsOnStart { get; set; }

        protected virtual bool ShouldDelayOnInflated => false;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            LoadContentAsync();
        }

        public override void OnResume()
        {
            base.OnResume();

            _paused = false;

            if (!_contentIsAdded && _initializationStopped)
            {
                OnInflated();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            _paused = true;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            _asyncLayoutInflater?.Dispose();
            _asyncLayoutInflater = null;

            foreach (var viewInfo in _flattenedContentInfos)
            {
                viewInfo.View?.Dispose();
                viewInfo.View = null;
            }

            _flattenedContentInfos.Clear();

            // Resetting these lets a recreated view go through inflation, event attachment and
            // binding again.
            ShouldAttachEventsOnStart = false;
            _contentIsAdded = false;
        }

        protected virtual void OnBeforeContentLayoutInflated()
        {
        }

        protected virtual void OnContentLayoutInflated()
        {
            // Runs first so AttachEvents and Bind see the looked-up view fields.
            InitializeViewFields();

            ShouldAttachEventsOnStart = true;

            AttachEvents();
            Bind();
        }

        protected virtual void InitializeViewFields()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _asyncLayoutInflater?.Dispose();
            _asyncLayoutInflater = null;
        }

        /// <summary>
        /// Pre-order walk: a root A with children B and C yields [A, B, C].
        /// </summary>
        private void FlattenContentInfos(InflatableViewInfo viewInfo)
        {
            _flattenedContentInfos.Add(viewInfo);

            foreach (var child in viewInfo.Children)
            {
                FlattenContentInfos(child);
            }
        }

        private void LoadContentAsync()
        {
            OnBeforeContentLayoutInflated();

            _asyncLayoutInflater?.Dispose();
            _asyncLayoutInflater = new AsyncLayoutInflater(Context);

            _flattenedContentInfos.Clear();

            foreach (var viewInfo in ContentInfos)
            {
                FlattenContentInfos(viewInfo);
            }

            foreach (var item in _flattenedContentInfos)
            {
                // FragmentView is passed only as the parent for layout parameters. The inflater
                // does not attach the view; AddContent does that later.
                _asyncLayoutInflater.Inflate(item.ViewLayoutId,
                                             FragmentView,
                                             new OnInflateFinishedListener
                                             {
                                                 OnInflateFinishedAction = ContentOnInflateFinished
                                             });
            }
        }

        private void OnInflated()
        {
            if (_paused)
            {
                // Remembers the pending placement instead of touching views while paused.
                _initializationStopped = true;
                return;
            }

            _initializationStopped = false;

            // Returns while content is already added or any inflation is still outstanding.
            if (_contentIsAdded || _flattenedContentInfos.Any(info => info.View == null))
            {
                return;
            }

            _contentIsAdded = true;

            // Only top-level entries are placed here; AddContent handles their children.
            foreach (var info in ContentInfos)
            {
                var parent = FindViewById<ViewGroup>(info.ViewContainerResourceId);

                AddContent(info, parent);
            }

            OnContentLayoutInflated();
        }

        private void ContentOnInflateFinished(View view,
                                              int layoutId,
                                              ViewGroup parent)
        {
            // Null after OnDestroyView or Dispose, so callbacks arriving for a destroyed view are
            // dropped.
            if (_asyncLayoutInflater == null)
            {
                return;
            }

            // Matches by layout id, so two entries sharing a ViewLayoutId are filled in request
            // order by taking the first one still without a view.
            var currentInfo = _flattenedContentInfos?.FirstOrDefault(info => info.ViewLayoutId == layoutId && info.View == null);

            if (currentInfo == null)
            {
                return;
            }

            currentInfo.View = view;

            // Only the callback that fills the last missing view goes on to place content.
            if (_flattenedContentInfos.Any(info => info.View == null))
            {
                return;
            }

            if (ShouldDelayOnInflated)
            {
                // Posted on the root view. If the parent or its root view is null, nothing is
                // posted and placement is not started from here.
                parent?.RootView?.PostDelayed(OnInflated, AddSubviewDelayMs);
            }
            else
            {
                OnInflated();
            }
        }

        private void AddContent(InflatableViewInfo viewInfo,
                                ViewGroup parent)
        {
            // A missing container skips this entry and all its children, while content is still
            // counted as added.
            if (viewInfo == null || parent == null)
            {
                return;
            }

            var viewToAdd = viewInfo.View;
            // Starts transparent, then animates to fully opaque over FadeDuration.
            viewToAdd.Alpha = 0;

            parent.AddView(viewToAdd, viewInfo.Index);
            viewToAdd.Animate()?.SetDuration(FadeDuration)?.Alpha(1.0f);

            foreach (var child in viewInfo.Children)
            {
                // Child containers are looked up after the parent view has been added, so a
                // container inside the parent's own layout can be found.
                var childParent = FindViewById<ViewGroup>(child.ViewContainerResourceId);
                AddContent(child, childParent);
            }
        }
    }
}
