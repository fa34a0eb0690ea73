/*
 * Wraps a chart view with hooks that follow the screen's lifecycle. Appearing refreshes the chart
 * data and animates its Y axis, while disappearing removes all charts. A reload clears and redraws
 * the chart only when it reports that it is not fully loaded.
 */
using System;
using System.ComponentModel;
using MvvmCross.Platforms.Ios.Core;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Foundation.Register("CiSimpleChartView")]
    [DesignTimeVisible(true)]
    public class CiSimpleChartView : UIView
    {
        private CiChartView _chartView;

        public CiSimpleChartView()
        {
            Initialize();
        }

        public CiSimpleChartView(IntPtr handle) : base(handle)
        {     
        }

        public void ViewDidAppear()
        {
            _chartView.NotifyDataSetChanged();
            // The chart view's AnimateY is given a value of 1200.
            _chartView.AnimateY(1200);
        }

        public void ViewDidDisappear()
        {
            _chartView.RemoveAllCharts();
        }

        public void ReloadIfNotFullyLoaded()
        {
            // A chart that is already fully loaded is left as it is; otherwise it is cleared and
            // redrawn through the same steps as a disappear followed by an appear.
            if (!_chartView.IsFullyLoaded)
            {
                ViewDidDisappear();
                ViewDidAppear();
            }
        }

        private void Initialize()
        {
        }
    }
}
