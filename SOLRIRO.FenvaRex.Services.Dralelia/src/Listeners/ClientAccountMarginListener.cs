/*
 * Listens for client account margin updates by passing the callback, mapper and processor to
 * ListenerBase, and marks the CurrencyIsoCode field as the channel key.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class ClientAccountMarginListener : ListenerBase<ClientAccountMarginDTO>
    {
        /// <summary>
        /// A null mapper falls back to ClientAccountMarginMapper; a null processor is handed to the
        /// base class as is.
        /// </summary>
        public ClientAccountMarginListener(Action<ClientAccountMarginDTO> updateReceivedAction,
            IMapperBase<ClientAccountMarginDTO> clientAccountMarginMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            clientAccountMarginMapper ?? new ClientAccountMarginMapper(), updatesProcessor)
        {
            // The key position is looked up once, by field name, when the listener is built.
            ChannelKeyPositionInUpdateInfo = GetPosition("CurrencyIsoCode");
        }

        /// <summary>
        /// Getter-only override, so the value set in the constructor never changes afterwards.
        /// </summary>
        protected override int? ChannelKeyPositionInUpdateInfo { get; }
    }
}
