namespace FenvaRex.Mobile.Core.Config.Interfaces
{
    /// <summary>
    /// The brand's account-opening links for one country and region, as read from the brand's
    /// regional links file.
    /// </summary>
    public interface IBrandRegionalLinkSet
    {
    }
}
