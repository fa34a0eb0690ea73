namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert.Enums
{
    /// <summary>
    /// Whether the alert fires on the price rising to or falling to its level.
    /// </summary>
    public enum AlertDirection
    {
        Rising,
        Falling
    }
}
