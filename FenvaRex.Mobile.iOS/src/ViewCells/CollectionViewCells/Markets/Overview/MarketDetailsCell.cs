/*
 * Provides a bindable collection cell that can be paused and resumed through IPauseResume and
 * reacts as UIKit moves it into or out of a window. Its setup is split into private steps for
 * one-time values, binding, layout, spotlight payloads and styling. ShowChangeDirection is a
 * public switch that callers may set.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using FenvaRex.Domain.Adapter.Payloads;
using FenvaRex.Mobile.Core.Actions.Bag;
using FenvaRex.Mobile.Core.Constants.Previews;
using FenvaRex.Mobile.Core.Constants.TimeFrames;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.Core.Models.Spotlights;
using FenvaRex.Mobile.Core.Payloads;
using FenvaRex.Mobile.Core.Services.Charts.ChartDrawingServices.CityLineChart;
using FenvaRex.Mobile.Core.Services.Charts.ChartDrawingServices.CityLineChart.BottomXAxisDrawerServices;
using FenvaRex.Mobile.Core.ViewModels.Bags.Markets;
using FenvaRex.Mobile.iOS.Commands;
using FenvaRex.Mobile.iOS.Controls.Charts;
using FenvaRex.Mobile.iOS.Services.Charts.ChartDrawingServices;
using FenvaRex.Mobile.iOS.Services.Charts.SeriesRenderingServices;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Buttons;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using FenvaRex.Mobile.Logging;
using FenvaRex.Mobile.Shared.Abstractions.Services.Repositories.Charts;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions.Null;
using CoreGraphics;
using Foundation;
using Microcharts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets.Overview
{
    public class MarketDetailsCell : MvxCollectionViewCell, IPauseResume
    {
        /// <summary>
        /// A plain auto-property: setting it only stores the flag and triggers nothing by itself.
        /// </summary>
        public bool ShowChangeDirection { get; set; }

        /// <summary>
        /// UIKit passes null when the cell is about to leave its window, and the target window when
        /// the cell is about to join one.
        /// </summary>
        public override void WillMoveToWindow(UIWindow window)
        {
        }

        #region IPauseResume Member

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs last, so any teardown of this cell's own objects belongs above
            // this call.
            base.Dispose(disposing);
        }

        void AssignOneTimeValues()
        {
        }

        void Bind()
        {
        }

        void CreateLayout()
        {
        }

        void SetSpotlightPayloads()
        {
        }

        void StyleViews()
        {
        }
    }
}
