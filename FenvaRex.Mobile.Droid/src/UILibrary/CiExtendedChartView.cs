/*
 * Hosts a single chart view handed out by the charts lifecycle manager resolved from MvvmCross. On
 * construction it takes that view away from any earlier parent and adds it to this frame on the UI
 * thread. ViewDidAppear and ViewDidDisappear pass through to the chart, and on disappearing the
 * chart is detached only if this frame still holds it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Droid.Services;
using MvvmCross;

namespace FenvaRex.Mobile.Droid.UILibrary;

[Register ("fenvarex.mobile.droid.controls.CiExtendedChartView")]
public class CiExtendedChartView : FrameLayout
{
	private CiChartView? _chartView;
	
	public CiExtendedChartView (Context context) : base (context)
	{
		Initialize ();
	}

	public CiExtendedChartView (Context context, IAttributeSet attrs) : base (context, attrs)
	{
		Initialize ();
	}

	/// <summary>
	/// Runtime wrapper constructor: it skips Initialize, so the chart is not re-adopted.
	/// </summary>
	protected CiExtendedChartView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	public void ViewDidAppear ()
	{
		_chartView?.ViewDidAppear ();
	}

	public void ViewDidDisappear ()
	{
		// A newer host may already have taken the chart, and then it is left alone.
		if (_chartView != null && _chartView.Parent == this) {
			RemoveView (_chartView);
			_chartView?.ViewDidDisappear ();
		}
	}

	private void Initialize ()
	{
		var chartLifecycleManager = Mvx.IoCProvider!.Resolve<IChartsLifecycleManager> ();
		// The hard cast needs the registered manager to be DroidChartsLifecycleManager.
		_chartView = ((DroidChartsLifecycleManager) chartLifecycleManager)?.ExtendedChartView;
		if (_chartView == null) {
			return;
		}
		
		var activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
		activity!.RunOnUiThread (() =>
		{
			(_chartView.Parent as ViewGroup)?.RemoveView (_chartView);
			AddView (_chartView);
			_chartView.OnAddedToParent ();
		});
	}
}
