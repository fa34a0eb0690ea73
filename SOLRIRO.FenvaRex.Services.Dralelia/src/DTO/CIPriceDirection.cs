namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Side from which the price alert's level is reached; sent by name.
    /// </summary>
    public enum CIPriceDirection
    {
        AtOrAbove = 1,
        AtOrBelow = 2
    }
}
