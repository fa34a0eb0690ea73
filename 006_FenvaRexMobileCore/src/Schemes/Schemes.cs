using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FenvaRex.Mobile.Core.Attributes.SchemeAndStyleAttributes;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Labels;

namespace FenvaRex.Mobile.Core.Schemes
{
    /// <summary>
    /// Lookup tables from a style to its scheme.
    /// </summary>
    public static class Schemes
    {
        private static readonly Lazy<IReadOnlyDictionary<LabelStyle, LabelScheme>> LabelTable =
            new Lazy<IReadOnlyDictionary<LabelStyle, LabelScheme>>(BuildLabelTable);

        /// <summary>
        /// Each LabelSchemes property under the label style of the same name (or of its
        /// CustomStyleName); a style without a scheme is not in the table, so indexing it throws
        /// KeyNotFoundException.
        /// </summary>
        public static IReadOnlyDictionary<LabelStyle, LabelScheme> Label => LabelTable.Value;

        private static IReadOnlyDictionary<LabelStyle, LabelScheme> BuildLabelTable()
        {
            var table = new Dictionary<LabelStyle, LabelScheme>();
            var properties = typeof(LabelSchemes)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(LabelScheme));

            foreach (var property in properties)
            {
                var styleName = property.GetCustomAttribute<CustomStyleNameAttribute>()?.StyleName ?? property.Name;
                if (Enum.TryParse(styleName, out LabelStyle style) && property.GetValue(null) is LabelScheme scheme)
                {
                    table[style] = scheme;
                }
            }

            return table;
        }
    }
}
