namespace FenvaRex.Mobile.Core.Enums.Portfolio
{
    /// <summary>
    /// Where a transaction summary's order information comes from; the members are not named by the shared code.
    /// </summary>
    public enum OrderInfoOrigin
    {
    }
}
