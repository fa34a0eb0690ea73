using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ClientAccountMarginChangeMap : IMap
    {
        private readonly IMoneyFactory _moneyFactory;
        [SourceTrace]
        public ClientAccountMarginChangeMap(IMoneyFactory moneyFactory)
        {
            _moneyFactory = moneyFactory;
        }
        [SourceTrace]
        public void Register()
        {
        }
    }
}
