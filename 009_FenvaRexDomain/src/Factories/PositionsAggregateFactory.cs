namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;

    #endregion

    /// <summary>
    /// Builds the aggregate that groups positions. It receives only the formatted-decimal factory,
    /// so any totals it shows are formatted the same way as single values.
    /// </summary>
    public class PositionsAggregateFactory : IPositionsAggregateFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsAggregateFactory(IFormattedDecimalFactory formattedDecimalFactory)
        {
        }
    }
}
