namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The system values the app reads by group.
    /// </summary>
    public class SystemValues
    {
        public CfdPriceDisplaySettings CfdPriceDisplaySettings { get; set; } = new CfdPriceDisplaySettings();
    }

    /// <summary>
    /// How CFD prices are shown: the seconds a quoted price is counted down before it expires.
    /// </summary>
    public class CfdPriceDisplaySettings
    {
        public int PriceExpiryCountdownSecs { get; set; }
    }
}
