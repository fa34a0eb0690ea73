/*
 * Wraps a CiChartView in a view loaded from a storyboard or nib and passes appear and disappear
 * events on to it. Initialize builds the hierarchy once: a zero-height chart view holding a
 * ChartContainer whose inner chart view starts fully transparent.
 */
using FenvaRex.Mobile.Core.Enums.ChartsView;
using FenvaRex.Mobile.Core.PresentationObjects.ChartsView;
using FenvaRex.Mobile.Core.Services.Interfaces.ChartsView;
using FenvaRex.Mobile.Core.ViewModels.ChartsView;
using FenvaRex.Mobile.iOS.OnBoarding.Charting;
using Foundation;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiExtendedChartView"), DesignTimeVisible(true)]
    public class CiExtendedChartView : UIView
    {
        private CiChartView _chartView;

        #region Constructors

        public CiExtendedChartView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        /// <summary>
        /// Null-conditional, so the call is skipped when no chart view exists.
        /// </summary>
        public void ViewDidAppear()
        {
            _chartView?.OnAppearing();
        }

        public void ViewDidDisappear()
        {
            _chartView?.OnDisappearing();
        }

        void Initialize()
        {
            _chartView = new CiChartView()
            {
                Height = 0
            };

            var chartContainer = new ChartContainer(null);

            _chartView.AddSubview(chartContainer);
            this.AddSubview(_chartView);

            _chartView.SendSubviewToBack(chartContainer);
            chartContainer.SendSubviewToBack(_chartView);
            // Alpha 0 makes the container's inner chart invisible while it still takes part in
            // layout.
            chartContainer.ChartView.Alpha = 0;
        }

        #endregion

        #region Public Methods
        public void ReloadIfNotFullyLoaded()
        {
        }
        #endregion
    }
}
