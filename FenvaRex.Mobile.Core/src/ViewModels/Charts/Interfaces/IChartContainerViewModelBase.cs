using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces
{
    /// <summary>
    /// A screen that shows its market's chart, which the user may show and hide.
    /// </summary>
    public interface IChartContainerViewModelBase
    {
        ChartContainerPO ChartContainerPO { get; }

        bool ChartHookVisible { get; }

        bool ChartVisible { get; set; }

        bool ChangeChartVisibilityCanExecute { get; set; }

        IMvxCommand ChangeChartVisibility { get; }
    }
}
