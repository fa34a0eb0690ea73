
namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Makes the interactions a screen raises to its view.
    /// </summary>
    public class CiInteractionFactory
    {
        public ICiInteraction Create() => new CiInteraction();
    }
}
