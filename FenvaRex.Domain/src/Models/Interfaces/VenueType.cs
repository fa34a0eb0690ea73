namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// The venue an account trades through, as its "VenueType" interesting item names it (the market venues V1 and V2).
    /// </summary>
    public enum VenueType
    {
        V1,
        V2
    }
}
