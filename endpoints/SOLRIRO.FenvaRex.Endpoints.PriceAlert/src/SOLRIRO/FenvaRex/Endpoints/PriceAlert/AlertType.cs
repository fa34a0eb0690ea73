namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert
{
    /// <summary>
    /// The names are compared with AlertDTO.AlertType as sent by the server.
    /// </summary>
    public enum AlertType
    {
        GENERAL,
        PREDEFINED
    }
}
