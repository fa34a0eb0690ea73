/*
 * Turns an update into a new T by walking an ordered field map, which supplies both the schema
 * string and one converting setter per field name. Update field n is read at position n, counting
 * from 1 in dictionary enumeration order, so the schema and the mapping order must match.
 * GetPosition gives the reverse lookup from field name to position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using Dralelia.DotNetStandard.Client;
using NLog;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions
{
    public abstract class MapperBase<T> : IMapperBase<T> where T : class, new()
    {
        /// <summary>
        /// Update field positions start at 1, so the first mapping reads position 1.
        /// </summary>
        private const int MapStartingIndex = 1;
        private readonly Dictionary<string, Action<T, object>> _fieldMappings;
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MapperBase(IMap<T> map)
        {
            Schema = map.Schema;
            _fieldMappings = map.Map;
        }

        public string Schema { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Fills a new T from the update: the n-th field of the schema goes to the n-th mapping.
        /// A field that fails to convert is logged and left at its default.
        /// </summary>
        public T Map(IUpdateInfo info)
        {
            var dto = new T();
            var position = MapStartingIndex;
            foreach (var fieldMapping in _fieldMappings)
            {
                try
                {
                    fieldMapping.Value(dto, GetEffectiveValue(position, info));
                }
                catch (Exception ex)
                {
                    // A field that fails is logged with the type and field name, and the remaining
                    // fields still map.
                    AnotarLogger.Warn(ex, $"{typeof(T).Name}.{fieldMapping.Key}");
                }

                position++;
            }

            return dto;
        }

        public string GetEffectiveValue(int position, IUpdateInfo info)
        {
            var value = info.GetNewValue(position);
            // Empty values become null, so setters see null for both missing and empty fields.
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// The third key gives 2 + 1 = 3; for an unknown name IndexOf returns -1, so the result is
        /// 0.
        /// </summary>
        public int GetPosition(string propertyName) => _fieldMappings.Keys.ToList().IndexOf(propertyName) + MapStartingIndex;

        public SOLRIRO.FenvaRex.Services.Dralelia.DTO.HeartbeatDTO DecodeToHeartbeatDto(string input)
        {
            // Collapses doubled backslashes into single ones before parsing the JSON into a
            // HeartbeatDTO.
            return DataTypeConverter.FromJson<SOLRIRO.FenvaRex.Services.Dralelia.DTO.HeartbeatDTO>(input.Replace("\\\\", "\\"));
        }
    }
}
