/*
 * Declares the cash-equity position P&L calculator, a subclass of PositionPnLCalculator that adds
 * no calculation of its own, so all of its working behaviour comes from that base class.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators
{
  /// <summary>
  /// Calculated the Profit and Loss of a cash Equity position
  /// </summary>
  public class CashEquityPositionPnLCalculator : PositionPnLCalculator, ICashEquityPositionPnLCalculator, IPnLCalculator
  {
    public bool IsCalculationRequired { get; }
  

    /// <summary>
    /// Both dependencies go straight to the base constructor, and this class neither stores nor
    /// checks them.
    /// </summary>
    public CashEquityPositionPnLCalculator(IInterestingItemsRepository interestingItemsRepository, Utilities.Interfaces.IPnLCurrencyConverter pnlCurrencyConverter)
        : base(interestingItemsRepository, pnlCurrencyConverter)
    {
    }
    }
}
