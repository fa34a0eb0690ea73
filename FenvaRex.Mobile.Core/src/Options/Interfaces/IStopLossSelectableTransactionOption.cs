using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The stop-loss of a trade or order: a regular, trailing or guaranteed stop.
    /// </summary>
    public interface IStopLossSelectableTransactionOption : ISelectableTransactionLimitOption, IStopLossProperties, IStopLossTransactionOption
    {
        StopLossType StopLossType { get; set; }

        decimal? PointsForTrailingValue { get; set; }
    }
}
