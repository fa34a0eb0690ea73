/*
 * An Android frame layout that hosts a chart web view, a progress bar and an interval spinner, and
 * binds them through MvvmCross to a market chart view model. Assigning ViewModel creates the
 * progress bar and spinner once, resolves a web view for the chart size, creates the bindings
 * once, adds the subviews and hooks spinner and interaction events. Setting Url hides the web
 * view, shows the progress bar and pauses script execution. The web view's ChartLoaded event
 * reveals the chart, ChartSymbolLoaded marks the view model Loaded, and a successful navigation
 * re-enables and runs queued scripts. HardCleanup unhooks everything and removes the subviews on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Graphics;
using FenvaRex.Mobile.Core.Enums.Chart;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Controls.Base;
using FenvaRex.Mobile.Droid.Controls.Charts;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Services.WebBrowser;
using FenvaRex.Mobile.Droid.Utilities.JavaScriptEventHandlers;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using SOLRIRO.FenvaRex.Common.Extensions;
using View = Android.Views.View;

namespace FenvaRex.Mobile.Droid.UILibrary;

/// <summary>
/// Registered under this Java name so layouts can inflate it, which goes through the two-argument
/// constructor.
/// </summary>
[Register("fenvarex.mobile.droid.controls.CiChartView")]
public class CiChartView : FrameLayout, IMvxBindingContextOwner, INotifyPropertyChanged
{
    #region Constructors
    public CiChartView(Context context) : base(context)
    {
        // The cast inside Initialize throws unless the context implements
        // IMvxLayoutInflaterHolder.
        Initialize(context);
    }

    public CiChartView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Initialize(context);
    }

    /// <summary>
    /// The JNI constructor skips Initialize, so BindingContext and _context stay unset for
    /// instances created this way.
    /// </summary>
    protected CiChartView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    #endregion
    
    public event PropertyChangedEventHandler PropertyChanged;

    public IMvxBindingContext BindingContext { get; set; } = null!;
    
    public IMarketChartViewModelBase ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            // The data context is updated even for null, but view setup and event hooks run only
            // for a non-null model.
            BindingContext.DataContext = value;

            if (_viewModel == null)
            {
                return;
            }

            // Reassigning a model is tolerated: flags and parent checks inside InitializeView stop
            // duplicate subviews and bindings.
            InitializeView();

            AttachEvents();
        }
    }

    private Context _context;
    private MarketWebView? _webView;
    private ProgressBar? _progressBar;
    private CiSpinnerModeMvxSpinner? _spinner;
    private SpinnerAdapter? _spinnerAdapter;
    private IMarketChartViewModelBase _viewModel;
    private ICiInteraction<string>? _evaluateJavaScriptInteraction;
    private IDictionary<string, Action<string>>? _javaScriptEventHandlers;
    private ChartJavaScriptEventHandler? _chartJavaScriptEventHandler;
    /// <summary>
    /// Guards creation of the progress bar and spinner, as _bindSet guards binding creation, so
    /// each happens at most once per instance.
    /// </summary>
    private bool _additionalUIThingsInitialized;
    private bool _bindSet;
    private string? _url;
    private bool _isWebViewVisible;
    private ICiInteraction? _reloadChartInteraction;
    private ICiObservableCollection<IntervalPO>? _intervals;

    public IMvxAsyncCommand<IntervalPO>? SetChartIntervalCommand { get; set; }

    public ICiObservableCollection<IntervalPO>? Intervals
    {
        get => _intervals;
        set
        {
            // Resetting the flag makes the first ItemSelected after the collection changes only
            // set it back, without running SetChartIntervalCommand.
            FirstInitializationFromItemsSourceSet = false;
            _intervals = value;
        }
    }

    public ICiInteraction? ReloadChartInteraction
    {
        get => _reloadChartInteraction;
        set
        {
            // The old interaction is unsubscribed before the new one is subscribed, so swapping it
            // leaves no handler on the previous object.
            if (_reloadChartInteraction is not null)
            {
                _reloadChartInteraction.Requested -= ReloadChartInteractionRequested;
            }

            _reloadChartInteraction = value;

            if (_reloadChartInteraction is not null)
            {
                _reloadChartInteraction.Requested += ReloadChartInteractionRequested;
            }
        }
    }

    public string Url
    {
        get => _url;
        set
        {
            // A blank URL, or the one the web view last requested, causes no reload; only the
            // progress bar is hidden.
            if (string.IsNullOrWhiteSpace(value) || value.Equals(_webView?.LastRequestedUrl))
            {
                HideProgressBar();
                return;
            }

            // Queued scripts stop running until the new page finishes; ClientOnNavigationFinished
            // sets this back to true.
            _webView.ShouldExecuteScript = false;
            
            ViewModel.ChartLoadingState = ChartLoadingState.Loading;
            
            // _url is assigned inside the posted action, so the getter returns the previous value
            // until the UI thread runs it.
            RunOnMainThread(() =>
            {
                IsWebViewVisible = false;

                _url = value;
                
                ShowProgressBar();
                
                _webView.LoadUrl(_url);
            });
        }
    }

    public bool IsWebViewVisible
    {
        get => _isWebViewVisible;
        set
        {
            // The show and hide pairs run only on a real change; visible shows the chart and hides
            // the progress bar, hidden does the reverse.
            if (_isWebViewVisible == value)
            {
                return;
            }

            _isWebViewVisible = value;

            if (_isWebViewVisible)
            {
                ShowChartView();

                HideProgressBar();
            }
            else
            {
                HideChartView();

                ShowProgressBar();
            }
        }
    }
    
    public ICiInteraction<string>? EvaluateJavaScriptInteraction
    {
        get => _evaluateJavaScriptInteraction;
        set
        {
            if (_evaluateJavaScriptInteraction is not null)
            {
                _evaluateJavaScriptInteraction.Requested -= EvaluateJavaScriptInteractionOnRequested;
            }
            
            _evaluateJavaScriptInteraction = value;

            if (_evaluateJavaScriptInteraction is not null)
            {
                _evaluateJavaScriptInteraction.Requested += EvaluateJavaScriptInteractionOnRequested;
            }
        }
    }

    public IDictionary<string, Action<string>>? JavaScriptEventHandlers
    {
        get => _javaScriptEventHandlers;
        set
        {
            _javaScriptEventHandlers = value;

            // The handler object is built only once, from the first non-null dictionary; later
            // assignments just replace the field. Bindings are created after the web view exists,
            // so _webView is set here.
            if (_javaScriptEventHandlers is not null)
            {
                AddNewJavaScriptEventsToHandle();
            }
        }
    }
    
    private IThemeRepository ThemeRepository => ThemeRepositoryLocator.Repository;
    private bool FirstInitializationFromItemsSourceSet { get; set; }

    public void ViewDidAppear()
    {
        // Theme colors are reapplied before the view model is told it is attached.
        UpdateTheme();
        
        _viewModel.OnAttached();
    }

    public void ViewDidDisappear() => _viewModel.OnDetached();

    public void HardCleanup()
    {
        RunOnMainThread(() =>
        {
            // The JavaScript handler is removed first, while _webView is still referenced, because
            // RemoveSubviews sets it to null.
            RemoveJavaScriptEventHandler();

            BindingContext?.ClearAllBindings();
            DetachEvents();
            DetachWebViewEvents();
            RemoveSubviews();
        });
    }

    public void OnAddedToParent()
    {
        // Needs ViewModel to be set; while the chart is not loaded it hides the web view and shows
        // the progress bar.
        if (ViewModel.ChartLoadingState != ChartLoadingState.Loaded)
        {
            IsWebViewVisible = false;
        }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    
    private void UpdateTheme()
    {
        Color primaryColor = ThemeRepository["ctaPrimaryBackgroundColor"].ToAndroidColor();
        // SrcIn tints the indeterminate drawable with the primary color while keeping its shape.
        _progressBar?.IndeterminateDrawable?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(primaryColor, BlendModeCompat.SrcIn));

        SetBackgroundColor(ThemeRepository["secondaryBackgroundColor"].ToAndroidColor());

        _webView?.SetBackgroundColor(ThemeRepository["backgroundColor"].ToAndroidColor());
    }
    
    private void RemoveSubviews()
    {
        // The web view is only detached and dereferenced, not disposed, unlike the progress bar
        // and spinner; if it has no parent the field keeps its reference.
        if (_webView?.Parent != null)
        {
            RemoveView(_webView);
            _webView = null;
        }
        
        if (_progressBar != null)
        {
            RemoveView(_progressBar);
            _progressBar.Dispose();
            _progressBar = null;
        }
        
        if (_spinner != null)
        {
            RemoveView(_spinner);
            _spinner.Dispose();
            _spinner = null;
        }
    }
    
    private void Initialize(Context context)
    {
        BindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

        _context = context;
    }

    private void InitializeView()
    {
        if (!_additionalUIThingsInitialized)
        {
            InitializeProgressBar();

            InitializeSpinner();

            _additionalUIThingsInitialized = true;
        }

        // Spinner visibility is re-evaluated on every model assignment, not just the first.
        _spinner.Visibility = ViewModel.IsPickerVisible ? ViewStates.Visible : ViewStates.Gone;

        InitializeWebView();

        // The bindings target _spinnerAdapter and _spinner, so they must be created first, as
        // above.
        if (!_bindSet)
        {
            CreateBinding();

            _bindSet = true;
        }
        
        AddSubViews();

        // The initial selection is applied after bindings and subviews exist.
        SetInitialSelectedValueForSpinnerIfNeeded();
    }

    private void SetInitialSelectedValueForSpinnerIfNeeded()
    {
        var spinnerItems = ViewModel.Intervals;
        var currentKey = ViewModel.CurrentChartIntervalKey;
        if (spinnerItems is null || currentKey is null)
        {
            return;
        }

        // Items are matched by TimeFrame only; if the current key's TimeFrame equals that of the
        // third item, SetSelection(2) is called. No match leaves the selection unchanged.
        var item = spinnerItems.FirstOrDefault(x => x.TimeFrame == currentKey.TimeFrame);
        if (item is not null)
        {
            var index = spinnerItems.IndexOf(item);
            _spinner.SetSelection(index);
        }
    }

    private void AddSubViews()
    {
        // A FrameLayout draws later children on top, so the spinner and progress bar lie over the
        // web view.
        AddWebView();
        AddSpinner();
        AddProgressBar();
    }

    private void AddWebView()
    {
        // The parent check stops a second AddView when InitializeView runs again, because Android
        // rejects adding a child that already has a parent.
        if (_webView.Parent == null)
        {
            AddView(_webView);
        }
    }

    private void InitializeProgressBar()
        => _progressBar = new ProgressBar(_context);

    private void AddProgressBar()
    {
        if (_progressBar.Parent != null)
        {
            return;
        }

        // Wrap-content and centered, so the progress bar sits in the middle of the chart area.
        var layoutParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Center);
        AddView(_progressBar, layoutParams);
    }

    private void InitializeSpinner()
    {
        _spinnerAdapter = new SpinnerAdapter(_context, (MvxAndroidBindingContext)BindingContext)
        {
            ItemTemplateId = UILibrary.Resource.Layout.simple_item_chart_time_picker,
            DropDownItemTemplateId = UILibrary.Resource.Layout.touchable_spinner_dropdown_item
        };

        _spinner = new CiSpinnerModeMvxSpinner(_context, SpinnerMode.Dialog) { Adapter = _spinnerAdapter };
    }

    private void AddSpinner()
    {
        if (_spinner.Parent != null)
        {
            return;
        }

        var height = Resources.GetDimensionPixelSize(Resource.Dimension.chart_time_picker_height);
        var sidePadding = Resources.GetDimensionPixelSize(Resource.Dimension.chart_time_picker_side_margin);

        // Fixed height from resources; the side dimension is applied only as the left margin.
        var layoutParams = new LayoutParams(LayoutParams.WrapContent, height);
        layoutParams.SetMargins(sidePadding, 0, 0, 0);

        // Clearing the background removes the spinner's default background drawable.
        _spinner.Background = null;
        AddView(_spinner, layoutParams);
    }

    private void ReloadChartInteractionRequested(object sender, EventArgs e) => _webView.Reload();

    private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
    {
        // Ignored cases include a position past the list end, for example position 4 with 4
        // intervals. Any ignored event also sets the flag, so the next valid selection runs the
        // command.
        if (_spinner is null 
            || ViewModel.Intervals!.Count <= e.Position
            || !FirstInitializationFromItemsSourceSet)
        {
            FirstInitializationFromItemsSourceSet = true;
            return;
        }

        // The command task is discarded and not awaited.
        _ = SetChartIntervalCommand!.ExecuteAsync(ViewModel.Intervals[e.Position]);
    }

    private void EvaluateJavaScriptInteractionOnRequested(object sender, MvxValueEventArgs<string> e)
    {
        // The script is queued; it runs only when the web view's ShouldExecuteScript allows it.
        _webView.TryEnqueueScriptToExecute(e.Value);
    }

    private void InitializeWebView()
    {
        if (_webView is null)
        {
            // A new web view is resolved only when none is held, which after HardCleanup means the
            // next model assignment gets a fresh one.
            var webView = Mvx.IoCProvider!.Resolve<IWebViewProvider>().GetChartWebViewFor(ViewModel.ChartSize);

            _webView = webView;
            
            AttachWebViewEvents();
        }
    }

    private void ClientOnNavigationStarted(object sender, EventArgs e)
    {
    }

    private void ClientOnNavigationFinished(object sender, bool pageLoadedSuccessfully)
    {
        // After a failed load ShouldExecuteScript stays false, so queued scripts keep waiting.
        if (!pageLoadedSuccessfully)
        {
            return;
        }
        
        _webView.ShouldExecuteScript = true;
        
        _webView.TryRunQueuedScripts().FireAndForget();
    }
    private void AddNewJavaScriptEventsToHandle()
    {
        if (_chartJavaScriptEventHandler is null)
        {
            _chartJavaScriptEventHandler = new ChartJavaScriptEventHandler(_javaScriptEventHandlers);
            _chartJavaScriptEventHandler.AddJavascriptEventListener(_webView);
            // Removing the name before adding replaces any interface already registered under it.
            _webView.RemoveJavascriptInterface(_chartJavaScriptEventHandler.NameInJavaScriptCode);
            _webView.AddJavascriptInterface(_chartJavaScriptEventHandler, _chartJavaScriptEventHandler.NameInJavaScriptCode);
        }
    }

    private void RemoveJavaScriptEventHandler()
    {
        if (_chartJavaScriptEventHandler is null || _webView is null)
        {
            return;
        }
        
        _chartJavaScriptEventHandler.RemoveJavascriptEventListener(_webView);
        _webView.RemoveJavascriptInterface(_chartJavaScriptEventHandler.NameInJavaScriptCode);
    }
    
    private void AttachWebViewEvents()
    {
        // A client is installed only if none is set; navigation handlers below attach only when
        // the client is an EventNotifyingWebViewClient.
        if (!_webView.IsClientSet)
        {
            _webView.SetWebViewClient(new EventNotifyingWebViewClient());
        }
        
        // Removing before adding keeps a single subscription when this runs more than once.
        _webView.ChartLoaded -= WebViewOnChartLoaded;
        _webView.ChartLoaded += WebViewOnChartLoaded;

        _webView.ChartSymbolLoaded -= WebViewOnChartSymbolLoaded;
        _webView.ChartSymbolLoaded += WebViewOnChartSymbolLoaded;
        
        if (_webView.WebViewClient is EventNotifyingWebViewClient client)
        {
            client.PageStarted -= PageStarted;
            client.PageStarted += PageStarted;
            
            client.NavigationStarted -= ClientOnNavigationStarted;
            client.NavigationStarted += ClientOnNavigationStarted;
            
            client.NavigationFinished -= ClientOnNavigationFinished;
            client.NavigationFinished += ClientOnNavigationFinished;
        }
    }
    
    private void WebViewOnChartSymbolLoaded(object sender, bool isLoaded)
    {
        // The isLoaded flag is ignored; any ChartSymbolLoaded marks the chart Loaded.
        ViewModel.ChartLoadingState = ChartLoadingState.Loaded;
        
        HideProgressBar();
    }
    
    /// <summary>
    /// Shows the web view whatever isLoaded carries.
    /// </summary>
    private void WebViewOnChartLoaded(object sender, bool isLoaded) => 
        IsWebViewVisible = true;

    private void DetachWebViewEvents()
    {
        if (_webView is not null)
        {
            _webView.ChartLoaded -= WebViewOnChartLoaded;
            _webView.ChartSymbolLoaded -= WebViewOnChartSymbolLoaded;
        }

        // A null web view or a different client type leaves nothing more to detach.
        if (_webView?.WebViewClient is not EventNotifyingWebViewClient client)
        {
            return;
        }
        
        client.NavigationStarted -= ClientOnNavigationStarted;
        client.NavigationFinished -= ClientOnNavigationFinished;
        client.PageStarted -= PageStarted;
    }

    private void PageStarted(object sender, EventArgs args)
    {
        // Only extended chart view models with non-empty original settings inject them.
        if (ViewModel is IMarketExtendedChartViewModel viewModel && 
            !viewModel.OriginalChartSettings.IsNullOrEmpty())
        {
            // The settings string is placed verbatim into the assignment, so it must already be a
            // valid JavaScript expression.
            _webView.EvaluateJavascript(
                $"window.chartSettings={viewModel.OriginalChartSettings}", valueCallback: null);
        }
    }

    private void AttachEvents()
    {
        // The spinner is assumed to exist; the ViewModel setter calls InitializeView before this.
        _spinner!.ItemSelected -= SpinnerItemSelected;
        _spinner.ItemSelected += SpinnerItemSelected;

        if (_reloadChartInteraction is not null)
        {
            _reloadChartInteraction.Requested -= ReloadChartInteractionRequested;
            _reloadChartInteraction.Requested += ReloadChartInteractionRequested;
        }
        
        if (_evaluateJavaScriptInteraction is not null)
        {
            _evaluateJavaScriptInteraction.Requested -= EvaluateJavaScriptInteractionOnRequested;
            _evaluateJavaScriptInteraction.Requested += EvaluateJavaScriptInteractionOnRequested;
        }
    }

    private void DetachEvents()
    {
        // Null checks let this run after partial setup or after subviews were removed.
        if (_spinner is not null)
        {
            _spinner.ItemSelected -= SpinnerItemSelected;
        }

        if (_reloadChartInteraction is not null)
        {
            _reloadChartInteraction.Requested -= ReloadChartInteractionRequested;
        }
        
        if (_evaluateJavaScriptInteraction is not null)
        {
            _evaluateJavaScriptInteraction.Requested -= EvaluateJavaScriptInteractionOnRequested;
        }
    }

    private void HideChartView() => RunOnMainThread(() =>
    {
        if (_webView != null)
        {
            // Invisible keeps the web view's layout space, while the progress bar uses Gone.
            _webView.Visibility = ViewStates.Invisible;
        }
    });

    private void ShowChartView() => RunOnMainThread(() =>
    {
        if (_webView is not null)
        {
            _webView.Visibility = ViewStates.Visible;
        }
    });

    private void HideProgressBar() => RunOnMainThread(() =>
    {
        if (_progressBar is not null)
        {
            _progressBar.Visibility = ViewStates.Gone;
        }
    });

    private void ShowProgressBar() => RunOnMainThread(() =>
    {
        if (_progressBar is not null)
        {
            _progressBar.Visibility = ViewStates.Visible;
        }
    });

    private void CreateBinding()
    {
        // Bindings are created in one set and applied together at the end.
        var bindingSet = this.CreateBindingSet<CiChartView, IMarketChartViewModelBase>();

        bindingSet.Bind(this)
            .For(p => p.JavaScriptEventHandlers)
            .To(vm => vm.JavaScriptEventHandlers);

        bindingSet.Bind(this)
            .For(p => p.EvaluateJavaScriptInteraction)
            .To(vm => vm.EvaluateJavaScriptInteraction);

        bindingSet.Bind(this)
            .For(v => v.Url)
            .To(vm => vm.Url);

        bindingSet.Bind(this)
            .For(v => v.IsWebViewVisible)
            .To(vm => vm.IsWebViewVisible);

        bindingSet.Bind(this)
            .For(v => v.Intervals)
            .To(vm => vm.Intervals);

        bindingSet.Bind(this)
            .For(x => x.SetChartIntervalCommand)
            .To(vm => vm.SetChartIntervalCommand)
            .OneWay();
        
        bindingSet.Bind(this)
            .For(x => x.ReloadChartInteraction)
            .To(vm => vm.ReloadChartInteraction);
        
        // The adapter shows the same Intervals collection the view stores, so spinner positions
        // index into ViewModel.Intervals.
        bindingSet.Bind(_spinnerAdapter)
            .For(v => v.ItemsSource)
            .To(vm => vm.Intervals);

        // The spinner's selected item is bound by property name to CurrentChartIntervalKey.
        bindingSet.Bind(_spinner)
            .For("SelectedItem")
            .To(vm => vm.CurrentChartIntervalKey);

        bindingSet.Apply();
    }

    /// <summary>
    /// With no current activity the action is silently dropped.
    /// </summary>
    private void RunOnMainThread(Action action) => Platform.CurrentActivity?.RunOnUiThread(action);
}
