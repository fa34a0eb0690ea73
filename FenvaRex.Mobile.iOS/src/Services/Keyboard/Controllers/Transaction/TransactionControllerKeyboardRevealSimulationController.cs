/*
 * Replaces both of the reveal controller's handlers without calling them, so the parent's sliding
 * logic does not run. On show it shortens a chart view by the keyboard height; on hide it re-adds
 * the chart sized to its superview's bounds. Both run on the main queue without animation.
 */
using UIKit;
using SOLRIRO.FenvaRex.Common;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreFoundation;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Transaction
{
    public class TransactionControllerKeyboardRevealSimulationController : KeyboardRevealViewByChangeFrameController
    {
        private readonly CiSimpleChartView _chartView;

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            DispatchQueue.MainQueue.DispatchAsync(() =>
            {
                // A 400-point chart with a 300-point keyboard becomes 100 points high. The current
                // height is read each time, so a second show without a hide in between subtracts
                // again.
                var newHeight = _chartView.Frame.Height - e.KeyboardFrame.Height;
                _chartView.Frame = new CoreGraphics.CGRect(_chartView.Frame.X, _chartView.Frame.Y, _chartView.Frame.Width, newHeight);
            });            
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            DispatchQueue.MainQueue.DispatchAsync(() =>
            {
                // Read before RemoveFromSuperview, which clears Superview.
                var viewToSlide = _chartView.Superview;
                // The chart is detached and takes its former superview's bounds, which are expressed
                // in that view's own coordinates, before being added back.
                _chartView.RemoveFromSuperview();
                _chartView.Frame = viewToSlide.Bounds;
                viewToSlide.AddSubview(_chartView);
            });
        }
    }
}
