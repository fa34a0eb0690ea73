using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Models.Markets
{
    /// <summary>
    /// Marker presentation object for the markets header. It carries no state of its own.
    /// </summary>
    public class MarketsHeaderPO : POBase
    {
    }
}
