/*
 * Base class for field maps. A subclass supplies the ordered name-to-setter dictionary, the schema
 * is derived from it, and static helpers convert a raw field value to nullable types through
 * DataTypeConverter.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions
{
    public abstract class MapBase<T> : IMap<T> where T : class, new()
    {
        protected MapBase()
        {
        }

        /// <summary>
        /// Computed from Map on each get, so it follows the dictionary's current keys and order.
        /// </summary>
        public string Schema { [MethodImpl(MethodImplOptions.NoInlining)]get => DataTypeConverter.SchemaFromDictionary(Map); }

        public abstract Dictionary<string, System.Action<T,object>> Map { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        protected static bool? ConvertFieldToNBoolean(object value) => DataTypeConverter.Convert<bool?>(value);
        protected static int? ConvertFieldToNInt32(object value) => DataTypeConverter.Convert<int?>(value);
        protected static long? ConvertFieldToNInt64(object value) => DataTypeConverter.Convert<long?>(value);
        protected static decimal? ConvertFieldToNDecimal(object value) => DataTypeConverter.Convert<decimal?>(value);
        protected static double? ConvertFieldToNDouble(object value) => DataTypeConverter.Convert<double?>(value);
        protected static System.DateTime? ConvertFieldToNDateTime(object value) => DataTypeConverter.Convert<System.DateTime?>(value);
    }
}
