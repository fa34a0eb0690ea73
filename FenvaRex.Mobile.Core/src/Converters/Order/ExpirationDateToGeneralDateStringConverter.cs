/*
 * Converter from a nullable DateTime to a string, with no members of its own.
 */
using MvvmCross.Converters;
using System;

namespace FenvaRex.Mobile.Core.Converters.Order
{
    public class ExpirationDateToGeneralDateStringConverter : MvxValueConverter<DateTime?, string>
    {
    }
}
