using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What the mini trade confirmation keeps beside its rows: the params it is built with, the
    /// confirmed trade, and what a DMA trade's result shows (its summaries).
    /// </summary>
    public partial class TradeMiniConfirmationViewModel
    {
        private readonly ITradeConfirmationPrepareParams<IPosition> _prepareParams;

        public TradeMiniConfirmationViewModel(ITradeConfirmationPrepareParams<IPosition> prepareParams)
        {
            _prepareParams = prepareParams;
        }

        public string NavigationButtonTitle => "View position";

        public bool IsDmaOrder { get; private set; }

        public IPOBase FullyClosedTransactionSummaryPO { get; private set; }

        public IPOBase FullyClosedInfoPO { get; private set; }

        public IPOBase TransactionResponseSummaryPO { get; private set; }

        public IPOBase OpenedPositionPO { get; private set; }

        public IPOBase OpenTransactionResponseSummaryPO { get; private set; }

        public IPOBase ClosedTransactionResponseSummaryPO { get; private set; }

        public IPOBase ClosingTransactionResponseSummaryPO { get; private set; }

        public IPOBase DMATransactionResponseInfoPOSimpleSubscriber { get; private set; }

        /// <summary>
        /// The transaction confirmed: the position the trade opened.
        /// </summary>
        protected Domain.Models.Interfaces.Base.ITransactionResultBase Transaction => TransactionResult;

        protected bool Refreshing { get; private set; }

        protected bool IsAutoRolloverEnabled => associatedPositionsPO?.AutoRolloverAvailable?.OptionAsBoolean ?? PositionPO?.Position.AutoRollover ?? false;

        protected DmaConfirmationPOFactory CreatePOFactory { get; } = new DmaConfirmationPOFactory();

        protected DmaResultTradeSummaryPOFactory ResultTradeSummaryPOFactory { get; } = new DmaResultTradeSummaryPOFactory();

        protected ConfirmedOrderPO OrderPO { get; } = new ConfirmedOrderPO();

        /// <summary>
        /// The confirmed position's summary, details and row.
        /// </summary>
        public override void Prepare(ITradeConfirmationPrepareParams<IPosition> parameter)
        {
            var position = parameter.TransactionResult;
            var resultPO = PrepareConfirmedPosition(parameter);
            base.Prepare(parameter);

            var associated = new AssociatedPositionsPO();
            associated.SetSubmittingTransaction(new OrderWithContractModel(position));
            associatedPositionsPO = associated;
            PositionPO = new PositionPOAdapter(resultPO);
        }

        /// <summary>
        /// Prepares from the params it was built with, builds its rows and reads the result again.
        /// </summary>
        public async Task PrepareAndRefresh()
        {
            Prepare(_prepareParams);
            await InitializeViewModel();
            Refreshing = true;
            try
            {
                await Refresh();
            }
            finally
            {
                Refreshing = false;
            }
        }
    }
}
