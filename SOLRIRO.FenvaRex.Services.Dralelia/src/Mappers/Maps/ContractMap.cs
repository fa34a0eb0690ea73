/*
 * Fills a ContractDTO from named incoming fields. Each dictionary entry pairs a field name with a
 * setter that converts the raw object value through a ConvertFieldTo helper and stores it on a
 * property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    public class ContractMap: MapBase<ContractDTO>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractMap()
        {
            // Keys use the default case-sensitive comparer and need not match the property name:
            // "ActiveContract" fills IsActive. A repeated key here would throw ArgumentException
            // when the map is built.
            Map = new Dictionary<string, Action<ContractDTO, object>>
            {
                {
                    "ActiveContract",
                    (p, v) => p.IsActive = ConvertFieldToNBoolean(v)
                },
                {
                    "ClientAccountId",
                    (p, v) => p.ClientAccountId = ConvertFieldToNInt32(v)
                }
            };
        }

        /// <summary>
        /// Update Mappings
        /// </summary>
        public override Dictionary<string, Action<ContractDTO, object>> Map { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
