namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Interfaces;

    /// <summary>
    /// Profit-and-loss inputs filled in through setters only; nothing in this class reads the
    /// stored values back.
    /// </summary>
    public class CalculationInput : IPnLCalculationInput
    {
        private decimal currentPrice;
        private int pfd;
        private decimal openPrice;
        private decimal roundTurn;
        private decimal quantityConversionFactor;
        private decimal quantity;
        private Direction direction;
        private IMarket market;

        public decimal CurrentPrice
        {
            set => this.currentPrice = value;
        }

        public int PFD
        {
            set => this.pfd = value;
        }

        public decimal OpenPrice
        {
            set => this.openPrice = value;
        }

        /// <summary>
        /// Stored in the roundTurn field despite the different property name.
        /// </summary>
        public decimal BetPer
        {
            set => this.roundTurn = value;
        }

        /// <summary>
        /// Stored in the quantityConversionFactor field.
        /// </summary>
        public decimal QCF
        {
            set => this.quantityConversionFactor = value;
        }

        public decimal Quantity
        {
            set => this.quantity = value;
        }

        public Direction Direction
        {
            set => this.direction = value;
        }

        public IMarket Market
        {
            set => this.market = value;
        }
    }
}
