/*
 * Ties the generic listener base to QuoteDTO updates. A QuoteMapper is created when no mapper is
 * passed, and the other arguments are forwarded unchanged.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class QuoteListener : ListenerBase<QuoteDTO>
    {
        /// <summary>
        /// A null mapper is replaced by a new QuoteMapper. A null processor goes to the base as
        /// null.
        /// </summary>
        public QuoteListener(Action<QuoteDTO> updateReceivedAction,
            IMapperBase<QuoteDTO> quoteMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            quoteMapper ?? new QuoteMapper(), updatesProcessor)
        {
        }
    }
}
