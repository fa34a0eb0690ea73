/*
 * Base for full-screen MvvmCross dialog fragments: it inflates a bound layout, stretches the
 * dialog window to fill the screen on a transparent background, and calls subclass hooks in a
 * fixed order (BeforeBinding, SetupStyles, SetupTexts, Bind). Message observers supplied by
 * GetObservers are collected when the view is created, started on every resume, partly stopped on
 * pause and fully stopped on destroy. Views held in ViewsCache are disposed, along with their
 * bindings, when the view is destroyed or the fragment disposed. Spotlight display is delegated to
 * the hosting activity when it implements IDroidSpotlightInteractor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Orchestrators;
using FenvaRex.Mobile.Droid.Spotlight;
using ColorDrawable = Android.Graphics.Drawables.ColorDrawable;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class DialogFragmentBase<TViewModel> : MvvmCross.Platforms.Android.Views.Fragments.MvxDialogFragment<TViewModel>,
        INotifyPropertyChanged,
        IFragmentBase
        where TViewModel : class, IViewModelBase
    {
        /// <summary>
        /// Filled in OnCreateView and emptied in ClearResourcesConnectedToView, so a recreated view
        /// does not pile up duplicate observers.
        /// </summary>
        private readonly List<IMessageObserver> _observers = new List<IMessageObserver>();

        protected abstract int FragmentId { get; }

        public virtual bool ShouldShowKeyboardOnStart { get; } = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public Type ViewModelType => typeof(TViewModel);

        public virtual string ScreenName => GetType().Name;

        protected View FragmentView { get; private set; }

        protected virtual int WindowAnimationsStyle => Resource.Style.AnimationDialog;

        protected virtual int DialogStyle => Resource.Style.FragmentDialogWithoutBackground;

        protected virtual bool ShouldShowSpotlightOnResume => false;

        protected Dictionary<int, View> ViewsCache { get; } = new Dictionary<int, View>();

        /// <summary>
        /// Null when the hosting activity does not implement IDroidSpotlightInteractor.
        /// </summary>
        protected IDroidSpotlightInteractor SpotlightInteractor => Activity as IDroidSpotlightInteractor;

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set in OnCreate because a DialogFragment style only takes effect before the dialog
            // is created.
            SetStyle((int)Android.App.DialogFragmentStyle.Normal, DialogStyle);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The window is prepared before inflation so the layout fills the screen on a
            // transparent background and opens with the subclass's animation style.
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            Dialog.Window.Attributes.WindowAnimations = WindowAnimationsStyle;

            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates the FragmentId layout with no parent, bound to this fragment's binding
            // context; the view returned by base.OnCreateView is discarded.
            FragmentView = this.BindingInflate(FragmentId, null);

            // Repeated in OnStart, so the full-screen size is reapplied each time the dialog
            // becomes visible.
            SetSize();

            // AdjustResize is always set so the layout shrinks above the keyboard;
            // StateAlwaysVisible also opens the keyboard when a subclass opts in.
            if (ShouldShowKeyboardOnStart == true)
                Dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible | SoftInput.AdjustResize);
            else
                Dialog.Window.SetSoftInputMode(SoftInput.AdjustResize);


            // Bind runs only after views are styled and labelled.
            BeforeBinding();

            SetupStyles();
            SetupTexts();

            Bind();

            // Observers are gathered after Bind but not started until OnResume.
            _observers.AddRange(this.GetObservers());

            return FragmentView;
        }

        public override void OnStop()
        {
            base.OnStop();

            DetachEvents();

            // Setting -1 removes the window animation while stopped; OnStart restores
            // WindowAnimationsStyle.
            if (Dialog?.Window?.Attributes?.WindowAnimations != null)
                Dialog.Window.Attributes.WindowAnimations = -1;
        }

        public override void OnDestroyView()
        {
            // Bindings are cleared before cached views are disposed and FragmentView is released.
            BindingContext?.ClearAllBindings();

            ClearResourcesConnectedToView();

            FragmentView?.Dispose();
            FragmentView = null;

            base.OnDestroyView();
        }

        public override void OnStart()
        {
            base.OnStart();

            SetSize();

            AttachEvents();

            if (Dialog?.Window?.Attributes?.WindowAnimations != null)
                Dialog.Window.Attributes.WindowAnimations = WindowAnimationsStyle;
        }

        public void Close()
        {
            ViewModel.CloseCommand.Execute();
        }

        public virtual Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            return Task.FromResult<SpotlightOrchestratorBase>(null);
        }

        public virtual bool CanShowSpotlight()
        {
            // InProgress is static on SpotlightOrchestratorBase, so any spotlight already running
            // blocks this one.
            return IsVisible == true && !SpotlightOrchestratorBase.InProgress;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Reports the screen on every resume, not only the first.
            this.SendFragmentDetailsToFirebase();

            StartObservers();

            if (ShouldShowSpotlightOnResume && CanShowSpotlight() == true)
                ShowSpotlight();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Only observers flagged ShouldStopOnDisappearing stop here; the rest keep listening
            // until the view or fragment is destroyed, and all are started again by StartObservers
            // on resume.
            StopObserversOnDisappearing();
        }

        public override void OnDestroy()
        {
            StopObservers();

            base.OnDestroy();
        }

        public T FindViewById<T>(int id) where T : View
        {
            // Passes ViewsCache to the lookup extension; whatever the cache holds is disposed in
            // ClearResourcesConnectedToView.
            return FragmentView.FindViewById<T>(id, ViewsCache);
        }

        protected virtual void BeforeBinding()
        {
            // Builds an empty expression and discards it, so the default hook does nothing.
            Expression.Empty();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void Bind() { }
        protected virtual void SetupTexts() { }
        protected virtual void SetupStyles() { }

        protected bool TryFinishSpotlight()
        {
            return SpotlightInteractor?.TryFinishSpotlight() ?? false;
        }

        protected void ShowSpotlight()
        {
            SpotlightInteractor.TryShowSpotlight(this);
        }

        protected virtual IEnumerable<IMessageObserver> GetObservers()
        {
            yield break;
        }

        protected virtual void AttachEvents()
        {
            // Registers the shared SnackbarOrchestrator listener while started; DetachEvents
            // removes the same instance in OnStop, keeping the calls paired.
            FragmentView.ViewTreeObserver?.AddOnGlobalLayoutListener(SnackbarOrchestrator.OnGlobalLayoutListener);
        }

        protected virtual void DetachEvents()
        {
            FragmentView.ViewTreeObserver?.RemoveOnGlobalLayoutListener(SnackbarOrchestrator.OnGlobalLayoutListener);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Releases observers and cached views even if OnDestroyView never ran; a second run
            // finds empty collections.
            ClearResourcesConnectedToView();
        }

        private void SetSize()
        {
            Dialog.Window?.SetLayout(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);
        }

        private void StartObservers()
        {
            foreach (IMessageObserver observer in _observers)
                observer.Start(ViewModel.Messenger);
        }

        private void StopObserversOnDisappearing()
        {
            foreach (IMessageObserver observer in _observers)
            {
                if (observer.ShouldStopOnDisappearing == true)
                    observer.Stop();
            }
        }

        private void StopObservers()
        {
            foreach (IMessageObserver observer in _observers)
                observer.Stop();
        }

        private void ClearResourcesConnectedToView()
        {
            StopObservers();
            // After this, StopObservers in OnDestroy loops over nothing if the view was already
            // destroyed.
            _observers.Clear();

            foreach (View item in ViewsCache.Values)
            {
                var disposableView = item as Java.Lang.Object;

                // A cached view that owns a binding context has its bindings cleared before its
                // Java peer is disposed.
                if (disposableView is MvvmCross.Binding.BindingContext.IMvxBindingContextOwner bindingContext)
                    bindingContext.BindingContext?.ClearAllBindings();

                disposableView.Dispose();
            }

            ViewsCache.Clear();
        }

        /// <summary>
        /// Exposes the fragment's own IsVisible through IFragmentBase.
        /// </summary>
        bool IFragmentBase.IsVisible => IsVisible;
    }
}
