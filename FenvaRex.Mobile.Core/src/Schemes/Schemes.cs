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
        /// Each LabelSchemes property (and its nested classes') under the label style of the same name (or of its
        /// CustomStyleName); a style without a scheme is not in the table, so indexing it throws
        /// KeyNotFoundException.
        /// </summary>
        public static IReadOnlyDictionary<LabelStyle, LabelScheme> Label => LabelTable.Value;

        private static IReadOnlyDictionary<LabelStyle, LabelScheme> BuildLabelTable()
        {
            var table = new Dictionary<LabelStyle, LabelScheme>();
            // A nested class's schemes take its name as their style's prefix, unless it says not to.
            var properties = typeof(LabelSchemes).GetNestedTypes(BindingFlags.Public).Append(typeof(LabelSchemes))
                .SelectMany(type => type.GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .Select(p => (Prefix: type == typeof(LabelSchemes) || type.IsDefined(typeof(DoNotUseAsStylePrefixAttribute)) ? string.Empty : type.Name, Property: p)))
                .Where(p => p.Property.PropertyType == typeof(LabelScheme));

            foreach (var (prefix, property) in properties)
            {
                var styleName = property.GetCustomAttribute<CustomStyleNameAttribute>()?.StyleName ?? prefix + property.Name;
                if (Enum.TryParse(styleName, out LabelStyle style) && property.GetValue(null) is LabelScheme scheme)
                {
                    table[style] = scheme;
                }
            }

            return table;
        }
    }
}
