using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Lists the countries of the current region with one of them selected.
    /// </summary>
    public interface IPrepareCountriesAction : IGuardedResultAction<ICountryInfoPO, IEnumerable<ICountryInfoPO>>
    {
    }
}
