using FenvaRex.Domain.Enums;
using MvvmCross.Converters;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Widens dictionary keys from OrderApplicability to System.Enum so that generic segment
    /// controls can bind to them.
    /// </summary>
    public class OrderExpirationTypeSegmentsToEnumDictionaryConverter : MvxValueConverter<Dictionary<OrderApplicability, string>, Dictionary<System.Enum, string>>
    {
    }
}
