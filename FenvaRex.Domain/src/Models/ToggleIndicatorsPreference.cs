using System.Collections.Generic;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The chart indicators switched on, kept as one client preference.
    /// </summary>
    public static class ToggleIndicatorsPreference
    {
        /// <summary>
        /// No indicator is on until the client picks one.
        /// </summary>
        public static IReadOnlyList<PrimaryIndicatorType> DefaultValue { get; } = new PrimaryIndicatorType[0];
    }
}
