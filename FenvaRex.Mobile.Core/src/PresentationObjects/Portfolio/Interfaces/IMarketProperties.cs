namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    /// <summary>
    /// The market's own display settings a transaction summary carries; the shared code reads none
    /// of its members.
    /// </summary>
    public interface IMarketProperties
    {
    }
}
