/*
 * Base for screens that combine content with a collapsible chart held in a MotionLayout. The
 * layout toggles between two constraint states, one with the chart visible and one with it hidden.
 * InitializeViewFields finds the chart, its container and three content containers. AttachEvents
 * and DetachEvents connect the keyboard service and the container's transition events. When the
 * keyboard shows, registered "volatile" views are hidden, and the chart's previous visibility is
 * saved in _chartWasVisible. When the keyboard hides, the other views are shown again and the
 * saved chart state is restored. The view model's ChartVisible drives ChartIsVisible, which starts
 * the transitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Motion.Widget;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Services.Ime;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.WeakSubscription;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Fragments.Base;

public abstract class
    SimpleChartFragmentBase<TViewModel> : MultiContentAsyncFragmentBase<TViewModel> where TViewModel : class,
    IChartContainerViewModelBase
{
    private readonly IKeyboardStateService _keyboardStateService;
    /// <summary>
    /// A HashSet, so a view registered twice is stored and toggled once.
    /// </summary>
    private readonly HashSet<View> _keyboardStateVolatileViews = new();
    private CiSimpleChartView _chart;
    private MotionLayout _chartContainer;
    private bool _chartIsVisible;
    /// <summary>
    /// Keeps the chart visibility to use later: the state saved while the keyboard hides the chart,
    /// and any value set before the chart view exists.
    /// </summary>
    private bool _chartWasVisible;
    protected CiButton ToggleChartButton;


    protected SimpleChartFragmentBase()
    {
        _keyboardStateService = Mvx.IoCProvider.Resolve<IKeyboardStateService>();
    }

    public CiBanner ErrorBanner { get; set; }

    public bool ChartIsVisible
    {
        get => _chartIsVisible;
        set
        {
            // A transition runs only when the chart exists and the value changes. Every other
            // assignment only records the value in _chartWasVisible. For example, setting true
            // before InitializeViewFields leaves _chartIsVisible false and _chartWasVisible true.
            if (_chart != null && _chartIsVisible != value)
            {
                _chartIsVisible = value;
                try
                {
                    // Any exception from the transition is swallowed, and _chartIsVisible keeps
                    // the new value anyway.
                    _chartContainer.TransitionToState(_chartIsVisible ? Resource.Id.state_chart_visible : Resource.Id.state_chart_hidden);
                }
                catch(Exception) {}
            }
            else
            {
                _chartWasVisible = value;
            }
        }
    }

    protected override int FragmentId => Resource.Layout.fragment_partial_simple_chart;

    protected ViewGroup ContentContainer { get; private set; }
    protected ViewGroup BottomContainer { get; private set; }
    protected LinearLayout OverBottomContainer { get; private set; }
    protected virtual int ToggleChartButtonResourceId => Resource.Id.button_chart;

    protected virtual int ChartResourceId => Resource.Id.simple_chart_view;

    protected virtual int ChartContainerResourceId => Resource.Id.chart_container;

    /// <summary>
    /// Fraction of the display height given to the chart; on a 2000-pixel-tall display this gives
    /// 660 pixels.
    /// </summary>
    protected virtual float ChartPercentHeight => 0.33f;

    protected const int ContentContainerResourceId = Resource.Id.fragment_content_container,
        BottomContainerResourceId = Resource.Id.fragment_bottom_container,
        OverBottomContainerResourceId = Resource.Id.fragment_overbottom_container;

    public override void OnDestroy()
    {
        base.OnDestroy();

        // The keyboard service is resolved once in the constructor, so it is disposed with the
        // fragment rather than with its view.
        _keyboardStateService.Dispose();
    }

    public override void OnDestroyView()
    {
        // The chart is notified before the base class tears down the view.
        _chart?.ViewDidDisappear();

        base.OnDestroyView();
        // The registered views belonged to the destroyed view; InitializeViewFields adds the new
        // ones again.
        _keyboardStateVolatileViews.Clear();
    }

    protected override void OnContentLayoutInflated()
    {
        base.OnContentLayoutInflated();

        _chart?.ViewDidAppear();
        // SetChartHeight requires _chartContainer to be set, because it reads that container's
        // constraint sets.
        SetChartHeight();
    }

    protected void AddKeyboardStateVolatileView(View view)
    {
        // Null is ignored, so a layout that lacks the toggle button or the chart registers nothing
        // for it.
        if (view == null)
        {
            return;
        }

        _keyboardStateVolatileViews.Add(view);
    }

    protected override void AttachEvents()
    {
        base.AttachEvents();

        _keyboardStateService.KeyboardStateChanged += KeyboardStateServiceOnKeyboardStateChanged;
        // _chartContainer must already have been found, or subscribing here throws.
        _chartContainer.TransitionCompleted += ChartContainerOnTransitionCompleted;
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();

        _keyboardStateService.KeyboardStateChanged -= KeyboardStateServiceOnKeyboardStateChanged;
        _chartContainer.TransitionCompleted -= ChartContainerOnTransitionCompleted;
    }

    protected override void InitializeViewFields()
    {
        base.InitializeViewFields();

        ToggleChartButton = FragmentView.FindViewById<CiButton>(ToggleChartButtonResourceId);

        _chart = FragmentView.FindViewById<CiSimpleChartView>(ChartResourceId);
        _chartContainer = FragmentView.FindViewById<MotionLayout>(ChartContainerResourceId);

        ContentContainer = FragmentView.FindViewById<ViewGroup>(ContentContainerResourceId);
        BottomContainer = FragmentView.FindViewById<ViewGroup>(BottomContainerResourceId);
        OverBottomContainer = FragmentView.FindViewById<LinearLayout>(OverBottomContainerResourceId);
        // The banner is looked up only inside OverBottomContainer, not across the whole fragment
        // view.
        ErrorBanner = OverBottomContainer.FindViewById<CiBanner>(Resource.Id.bottom_sheet_banner);

        AddKeyboardStateVolatileView(ToggleChartButton);
        AddKeyboardStateVolatileView(_chart);
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<TViewModel>, TViewModel> set)
    {
        base.Bind(set);

        // The button's default binding target is bound one-way to ChangeChartVisibility.
        set.Bind(ToggleChartButton)
            .To(vm => vm.ChangeChartVisibility)
            .OneWay();

        // A change to ChartVisible reaches the ChartIsVisible setter, which starts the
        // MotionLayout transition.
        set.Bind(this)
           .For(p => p.ChartIsVisible)
           .To(vm => vm.ChartVisible);

        set.Bind(ToggleChartButton)
            .For(v => v.Visibility)
            .To(vm => vm.ChartHookVisible)
            .WithConversion<MvxVisibilityValueConverter>();
    }

    protected override void SetupColors()
    {
        base.SetupColors();

        BottomContainer.SetBackgroundColor("secondaryBackgroundColor");
    }

    /// <summary>
    /// A hook for subclasses, called before the volatile views change visibility.
    /// </summary>
    protected virtual void OnKeyboardStateChanged(bool eventArgsIsVisible)
    {
    }

    private void ChartContainerOnTransitionCompleted(object sender, MotionLayout.TransitionCompletedEventArgs e)
    {
        BottomContainer.RequestLayout();
    }

    private void KeyboardStateServiceOnKeyboardStateChanged(object sender, KeyboardStateEventArgs eventArgs)
    {
        OnKeyboardStateChanged(eventArgs.IsVisible);
        SetKeyboardStateVolatileViewsVisibility(eventArgs.IsVisible);

        // The layout is requested again so the containers resize after views are shown or hidden.
        FragmentView.RequestLayout();
    }

    private void SetKeyboardStateVolatileViewsVisibility(bool isVisible)
    {
        // An open keyboard hides the volatile views, and a closed keyboard shows them.
        var visibility = isVisible ? ViewStates.Gone : ViewStates.Visible;

        foreach (var view in _keyboardStateVolatileViews.Where(view => view != null))
        {
            // The chart is handled through ChartIsVisible, so it animates between its states
            // instead of having Visibility set.
            if (view != _chart)
            {
                view.Visibility = visibility;
            }
            else if (visibility == ViewStates.Visible)
            {
                ChartIsVisible = _chartWasVisible;
            }
            else
            {
                // The current state is saved before collapsing. For example, if the chart is
                // visible when the keyboard opens, _chartWasVisible becomes true and the chart
                // hides; when the keyboard closes, the chart returns to visible.
                _chartWasVisible = ChartIsVisible;
                ChartIsVisible = false;
            }
        }
    }

    private void SetChartHeight()
    {
        var chartHeight = (int)(DisplayMetricsCache.DeviceDisplayMetrics.HeightPixels * ChartPercentHeight);

        // The same height is applied to both states, so the chart keeps its size across the
        // transition.
        _chartContainer.GetConstraintSet(Resource.Id.state_chart_hidden)
                       .ConstrainHeight(ChartResourceId, chartHeight);

        _chartContainer.GetConstraintSet(Resource.Id.state_chart_visible)
                       .ConstrainHeight(ChartResourceId, chartHeight);
    }
}
