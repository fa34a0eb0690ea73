/*
 * Wraps a bound command so that, when it runs, it gets the binding parameter parsed into enum type
 * T instead of the raw parameter text.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Binding.ValueConverters;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Base
{
    public class EnumParameterCommandConverterWrapper<T> : MvxValueConverter<ICommand, ICommand> where T : Enum
    {
        protected override ICommand Convert(ICommand value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Parsing is case-sensitive. A name outside T makes Enum.Parse throw, and a null
            // parameter throws on ToString.
            return new MvxWrappingCommand(value, 
                Enum.Parse(typeof(T), parameter.ToString()));
        }

    }
}
