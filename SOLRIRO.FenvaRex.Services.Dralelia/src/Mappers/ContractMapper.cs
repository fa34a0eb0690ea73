/*
 * Ties the generic mapper base to ContractDTO. A new ContractMap is supplied when the optional map
 * argument is null.
 */
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class ContractMapper : MapperBase<ContractDTO>
    {
        public ContractMapper(IMap<ContractDTO> contractMap = null) : base(contractMap ?? new ContractMap())
        {
        }
    }
}
