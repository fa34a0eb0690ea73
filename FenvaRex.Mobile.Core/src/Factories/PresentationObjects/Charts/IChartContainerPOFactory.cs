/*
 * Declares the contract for producing a chart container presentation object.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Charts;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts
{
    public interface IChartContainerPOFactory
    {
        ChartContainerPO Create();
    }
}
