using System;
using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Models.Markets;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    /// <summary>
    /// Input pairs a direction with a selection, so the result reflects both.
    /// </summary>
    public class DirectionToButtonSelectedConverter
        : MvxValueConverter<DirectionAndSelection, bool>
    {
        /// <summary>
        /// The button of the direction given as the parameter is selected while that direction is the chosen one.
        /// </summary>
        protected override bool Convert(DirectionAndSelection value, Type targetType, object parameter, CultureInfo culture) =>
            value != null && parameter is Direction direction && value.Direction == direction;
    }
}
