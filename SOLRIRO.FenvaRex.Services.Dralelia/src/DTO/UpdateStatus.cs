namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// What the streamed price alert update did to the alert; sent by name ("NULL" for none).
    /// </summary>
    public enum UpdateStatus
    {
        Added,
        Updated,
        Deleted
    }
}
