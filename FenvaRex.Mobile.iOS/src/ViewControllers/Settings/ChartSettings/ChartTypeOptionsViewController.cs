/*
 * Options screen for picking a ChartType; all table binding and selection handling come from
 * OptionsViewControllerBase.
 */
using FenvaRex.Domain.Enums.Chart;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.ChartSettings;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings.ChartSettings
{
    public class ChartTypeOptionsViewController : OptionsViewControllerBase<ChartTypeOptionsViewModel, ChartType>
    {
    }
}
