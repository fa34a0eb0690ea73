using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    /// <summary>
    /// An amount a screen shows, with the currency it is in (none for a price or a quantity).
    /// </summary>
    public class AmountPO
    {
        public AmountPO(decimal? amount, ICurrency currency = null)
        {
            Amount = amount;
            Currency = currency;
        }

        public decimal? Amount { get; set; }

        public ICurrency Currency { get; }
    }
}
