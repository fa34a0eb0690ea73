/*
 * Re-keys a segment dictionary from OrderApplicability to System.Enum and keeps each label, so
 * controls that take generic enum keys can bind it.
 */
using System.Linq;
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class OrderExpirationTypeSegmentsToEnumDictionaryConverter : MvxValueConverter<Dictionary<OrderApplicability, string>, Dictionary<System.Enum, string>>
    {
        /// <summary>
        /// A null dictionary yields null, not an empty one.
        /// </summary>
        protected override Dictionary<System.Enum, string> Convert(Dictionary<OrderApplicability, string> value) =>
            value?.ToDictionary(segment => (System.Enum)segment.Key, segment => segment.Value);
    }
}
