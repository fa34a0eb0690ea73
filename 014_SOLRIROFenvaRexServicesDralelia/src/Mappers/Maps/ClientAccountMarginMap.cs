using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// The constructor never assigns Map, so the property stays null and any lookup through it
    /// fails until entries are added here.
    /// </summary>
    internal class ClientAccountMarginMap : MapBase<ClientAccountMarginDTO>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientAccountMarginMap()
        {
        }

        #region Public Virtual Properties

        /// <summary>
        /// Update Mappings
        /// </summary>
        public override Dictionary<string, Action<ClientAccountMarginDTO, object>> Map { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
