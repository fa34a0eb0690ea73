/*
 * Gathers the inputs of a profit and loss calculation into one mutable object, exposed as
 * IPnLCalculationInput, which a caller fills in property by property. Nothing is validated, so any
 * number left unset stays zero and Market stays null.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Interfaces;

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
            get => this.currentPrice;
            set => this.currentPrice = value;
        }

        public int PFD
        {
            get => this.pfd;
            set => this.pfd = value;
        }

        public decimal OpenPrice
        {
            get => this.openPrice;
            set => this.openPrice = value;
        }

        /// <summary>
        /// BetPer reads and writes the roundTurn field, so both names refer to the same stored
        /// value.
        /// </summary>
        public decimal BetPer
        {
            get => this.roundTurn;
            set => this.roundTurn = value;
        }

        public decimal QCF
        {
            get => this.quantityConversionFactor;
            set => this.quantityConversionFactor = value;
        }

        public decimal Quantity
        {
            get => this.quantity;
            set => this.quantity = value;
        }

        public Direction Direction
        {
            get => this.direction;
            set => this.direction = value;
        }

        /// <summary>
        /// The market is held by reference and stays null if it is never set.
        /// </summary>
        public IMarket Market
        {
            get => this.market;
            set => this.market = value;
        }
    }
}
