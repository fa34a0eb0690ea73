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

        public override string ToString() => Amount.HasValue ? $"{Amount.Value:#,##0.00}{(Currency == null ? string.Empty : " " + Currency.ISO)}" : string.Empty;
    }
}
