using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.DataContracts.Assemblers;
using FenvaRex.Domain.DataContracts.Models.Interfaces.Responses;
using FenvaRex.Mobile.Core.DataContracts.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.Presentation.PresentationObject.Registration.Common.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Registration for country screen objects; it has no constructor dependencies.
    /// </summary>
    public class CountryPOMap : IMap
    {
        public void Register()
        {
        }
    }
}
