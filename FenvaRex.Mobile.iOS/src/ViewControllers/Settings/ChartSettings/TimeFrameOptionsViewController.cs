/*
 * Options screen for picking a TimeFrame; all table binding and selection handling come from
 * OptionsViewControllerBase.
 */
using FenvaRex.Domain.Enums.Chart;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.ChartSettings;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings.ChartSettings
{
    public class TimeFrameOptionsViewController : OptionsViewControllerBase<TimeFrameOptionsViewModel, TimeFrame>
    {
    }
}
