using FenvaRex.Mobile.Core.Common.Constants;
using MvvmCross.Converters;
using System;using System.Collections.Generic;using System.Globalization;using FenvaRex.Mobile.Core.Services.Logging.Interfaces;using FenvaRex.Mobile.Core.Services.Logging.Models;
namespace FenvaRex.Mobile.Core.Converters.Market{
    /// <summary>
    /// Maps an integer market tag id to the name of an image.
    /// </summary>
    public class MarketTagIdToImageConverter : MvxValueConverter<int, string>    {
    }
}
