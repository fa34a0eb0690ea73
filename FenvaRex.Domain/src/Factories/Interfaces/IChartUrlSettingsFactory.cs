/*
 * Provides chart URL settings in two variants, one for the simple chart and one for the extended
 * chart.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Settings.ChartSettings.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IChartUrlSettingsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IChartUrlSettings GetForSimpleChart();

		[MethodImpl(MethodImplOptions.NoInlining)]
		IChartUrlSettings GetForExtendedChart();
    }
}
