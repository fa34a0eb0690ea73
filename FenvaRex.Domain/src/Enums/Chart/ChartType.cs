/*
 * Chart drawing styles, numbered implicitly from zero with Bar first.
 */
namespace FenvaRex.Domain.Enums.Chart
{
    public enum ChartType
    {
        Bar,
        Candles,
        Line,
		Area,
		Renko,
		Kagi,
		PointAndFigure,
		LineBreak,
		HeikinAshi,
		HollowCandles,
		Baseline
    }
}
