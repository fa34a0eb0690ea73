using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Registration for developer option screen objects; it has no constructor dependencies.
    /// </summary>
    public class DevOptionsPOMap : Domain.Adapter.Maps.Interfaces.IMap
    {
        public void Register()
        {
        }
    }
}
