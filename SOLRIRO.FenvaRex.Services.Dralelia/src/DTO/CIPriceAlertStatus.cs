namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// State of a streamed price alert; sent by name ("NULL" for none).
    /// </summary>
    public enum CIPriceAlertStatus
    {
        Active,
        Triggered,
        Expired
    }
}
