using System;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Extensions
{
    /// <summary>
    /// Conversions of a streamed field value; null or empty gives the type's default.
    /// </summary>
    public static class ObjectExtensions
    {
        public static int ToInt(this object value) => DataTypeConverter.Convert<int>(value);

        public static decimal ToDecimal(this object value) => DataTypeConverter.Convert<decimal>(value);

        public static DateTime ToDateTime(this object value) => DataTypeConverter.Convert<DateTime>(value);

        public static Guid? ToGuid(this object value) => Guid.TryParse(value?.ToString(), out var guid) ? guid : null;
    }
}
