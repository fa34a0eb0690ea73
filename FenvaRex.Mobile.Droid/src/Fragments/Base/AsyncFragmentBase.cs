/*
 * Inflates the fragment's content layout off the UI thread and binds it only once the fragment can
 * take it. OnViewCreated calls LoadContentAsync, whose inflater reports back to OnInflateFinished.
 * That method adds the view at alpha 0 to the content container and calls OnInflated either at
 * once or 100 ms later. If the fragment then has no view or is paused, OnInflated parks the view
 * and OnResume replays it. Otherwise fields, events and bindings are set up and the view fades in.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.AsyncLayoutInflater.View;
using FenvaRex.Mobile.Core.ViewModels.Base;
using NLog;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
  public abstract class AsyncFragmentBase<TViewModel> : FragmentBase<TViewModel>, AsyncLayoutInflater.IOnInflateFinishedListener
    where TViewModel : class, IViewModelBase
  {
    #region Properties and Fields - Non-Public

    private const int AddSubviewDelayMs = 100;

    private AsyncLayoutInflater _asyncLayoutInflater;

    private static NLog.Logger AnotarLogger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// True while an inflated view is parked; OnResume replays OnInflated only in that case.
    /// </summary>
    private bool _initializationStopped;

    private bool _paused;

    /// <summary>
    /// Holds the parked view until OnResume replays it, and is cleared after a completed run.
    /// </summary>
    private View _inflatedView;

    #endregion Properties and Fields - Non-Public

    #region Properties and Fields - Protected

    protected abstract int FragmentContentViewId { get; }

    protected override bool ShouldAttachEventsOnStart { get; set; }

    protected virtual int FragmentContentViewContainerId
    {
      get { return Resource.Id.FragmentContentView; }
    }

    protected virtual bool ShouldDelayOnInflated
    {
      get { return false; }
    }

    #endregion Properties and Fields - Protected

    #region Properties - Non-Public

    private ViewGroup FragmentRootViewGroup
    {
      get { return FragmentView as ViewGroup; }
    }

    private Android.Widget.FrameLayout FragmentContentView
    {
      get
      {
        return FindViewById<Android.Widget.FrameLayout>(FragmentContentViewContainerId);
      }
    }

    #endregion Properties - Non-Public

    #region Methods - Overridden

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
      base.OnViewCreated(view, savedInstanceState);

      LoadContentAsync();
    }

    public override void OnResume()
    {
      base.OnResume();

      // Cleared before the replay, because OnInflated parks the view again while the fragment is
      // paused.
      _paused = false;

      if (!_initializationStopped)
        return;

      try
      {
        OnInflated(_inflatedView);
      }
      catch (Exception exception)
      {
        string message = exception?.Message;
        // Replay errors are logged and swallowed so that resuming carries on.
        AnotarLogger.DebugException($"Method: 'Void OnResume()'. Line: ~56. {message}", exception);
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

      // A null inflater makes any callback that lands after the view is destroyed return early.
      _asyncLayoutInflater = null;
      ShouldAttachEventsOnStart = false;
    }

    #endregion Methods - Overridden

    #region Methods - Protected

    protected virtual void OnBeforeContentLayoutInflated()
    {
    }

    protected virtual void OnContentLayoutInflated()
    {
      // Fields are found before AttachEvents and Bind run.
      InitializeViewFields();
      ShouldAttachEventsOnStart = true;
      AttachEvents();
      Bind();
    }

    /// <summary>
    ///   This method is called by Fragment.Dispose when this fragment has been disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);

      _asyncLayoutInflater?.Dispose();
      _asyncLayoutInflater = null;
    }

    protected virtual void LoadContentAsync()
    {
      OnBeforeContentLayoutInflated();

      _asyncLayoutInflater?.Dispose();
      _asyncLayoutInflater = new AsyncLayoutInflater(Context);
      // The root view group serves only as the layout parent; OnInflateFinished adds the view to
      // the content container itself.
      _asyncLayoutInflater.Inflate(FragmentContentViewId, FragmentRootViewGroup, this);
    }

    #endregion Methods - Protected

    #region Handlers for Events - Non-Public

    private void OnInflated(View view)
    {
      // Inflation finishes later, so the fragment may have lost its view or been paused in the
      // meantime.
      if (FragmentView == null || _paused)
      {
        _inflatedView = view;

        _initializationStopped = true;
        return;
      }

      _initializationStopped = false;
      OnContentLayoutInflated();
      // Finishes the fade-in that began when OnInflateFinished set alpha to 0.
      view?.Animate()?.Alpha(1);
      _inflatedView = null;
    }

    #endregion Handlers for Events - Non-Public

    #region Implementation of IOnInflateFinishedListener

    void AsyncLayoutInflater.IOnInflateFinishedListener.OnInflateFinished(View view, int resid, ViewGroup parent)
    {
      // Returns early once OnDestroyView has nulled the inflater, or when the content container
      // isn't found.
      if (_asyncLayoutInflater == null || view == null || FragmentContentView == null)
        return;

      view.Alpha = 0;
      FragmentContentView.AddView(view);

      if (ShouldDelayOnInflated)
      {
        // Posted on the root view so that OnInflated runs AddSubviewDelayMs (100 ms) after the
        // view was added.
        FragmentContentView?.RootView?.PostDelayed(() => OnInflated(view), AddSubviewDelayMs);
      }
      else
      {
        OnInflated(view);
      }
    }

    #endregion Implementation of IOnInflateFinishedListener
  }
}
