/*
 * Profit-and-loss display state, where Neutral is the zero default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

public enum ProfitAndLossState
{
    Neutral,
    Profit,
    Loss
}
