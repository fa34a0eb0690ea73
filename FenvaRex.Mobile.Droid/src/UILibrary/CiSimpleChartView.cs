/*
 * Embeds a single chart view held by a shared lifecycle manager, pulling it into this layout on
 * creation and detaching it when the screen disappears.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Droid.Services;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;

namespace FenvaRex.Mobile.Droid.UILibrary;

[Register("fenvarex.mobile.droid.uilibrary.CiSimpleChartView")]
public class CiSimpleChartView : FrameLayout
{
    private CiChartView _chartView;

    public CiSimpleChartView(Context context) : base(context)
    {
        Initialize();
    }

    public CiSimpleChartView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Initialize();
    }

    /// <summary>
    /// The runtime-handle constructor skips Initialize, so the chart stays null and both lifecycle
    /// methods do nothing.
    /// </summary>
    protected CiSimpleChartView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public void ViewDidAppear()
    {
        _chartView?.ViewDidAppear();
    }

    public void ViewDidDisappear()
    {
        // The chart is only detached while this layout still holds it; if another host has since
        // taken it, it is left alone.
        if (_chartView is not null && _chartView.Parent == this)
        {
            RemoveView(_chartView);
            _chartView?.ViewDidDisappear();
        }
    }

    private void Initialize()
    {
        var chartsLifecycleManager = (DroidChartsLifecycleManager)Mvx.IoCProvider.Resolve<IChartsLifecycleManager>();

        _chartView = chartsLifecycleManager?.SimpleChartView;

        if (_chartView is null)
            return;

        // Android refuses to add a view that already has a parent, so the chart is removed from
        // its previous host first.
        Platform.CurrentActivity.RunOnUiThread(() =>
        {
            (_chartView.Parent as ViewGroup)?.RemoveView(_chartView);

            AddView(_chartView);

            _chartView.OnAddedToParent();
        });
    }
}
