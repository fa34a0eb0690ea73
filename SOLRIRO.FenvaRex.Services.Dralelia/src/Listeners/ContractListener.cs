/*
 * Ties the generic listener base to ContractDTO updates. The callback and the optional updates
 * processor go straight to the base constructor. When no mapper is passed, a new ContractMapper is
 * used.
 */
using System;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    public class ContractListener : ListenerBase<ContractDTO>
    {
        /// <summary>
        /// A null mapper is replaced by a default ContractMapper. A null updates processor is
        /// handed to the base unchanged.
        /// </summary>
        public ContractListener(Action<ContractDTO> updateReceivedAction,
            IMapperBase<ContractDTO> contractMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            contractMapper ?? new ContractMapper(), updatesProcessor)
        {
        }
    }
}
