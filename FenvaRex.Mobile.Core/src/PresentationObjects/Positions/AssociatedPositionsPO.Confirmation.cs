using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// What a trade confirmation reads of the associated positions: the transaction submitted,
    /// whether other positions stand beside it, its auto-rollover choice and its financial bet.
    /// </summary>
    public partial class AssociatedPositionsPO
    {
        private IOrderWithContractModel _submittingTransaction;

        public bool HasNonAttachedPositions { get; set; }

        public IAutoRolloverSelectableTransactionOption AutoRolloverAvailable { get; set; }

        public IFinancialBetPO FinancialBetPO { get; set; }

        public bool IsClosing { get; set; }

        public void SetSubmittingTransaction(IOrderWithContractModel transaction) => _submittingTransaction = transaction;

        public IOrderWithContractModel GetSubmittingTransaction() => _submittingTransaction;
    }
}
