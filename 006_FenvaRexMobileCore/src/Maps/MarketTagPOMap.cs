using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Edn;
using FenvaRex.Mobile.Core.CommandHolders.Campaign.Interfaces;
using FenvaRex.Mobile.Core.Cells.CampaignManager;
using FenvaRex.Mobile.Core.CellViewModels.CampaignManager;
using FenvaRex.Mobile.Core.CommandHolders.Global.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Campaign;
using FenvaRex.Mobile.Core.PresentationObjects.Enums;
using FenvaRex.Mobile.Core.ViewModels.CampaignManager;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Holds an IMapper but registers no mappings in Register.
    /// </summary>
    public class MarketTagPOMap : IMap
    {
        private readonly IMapper _mapper;

        public MarketTagPOMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Registers no mappings, so any MarketTag mapping depends on Mapster's default
        /// conventions.
        /// </summary>
        public void Register()
        {
		}
    }
}
