// Stand-in for MvvmCross's value converters and converter registry.
using System.Globalization;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        /// <summary>
        /// MvvmCross's base gives UnsetValue here; this stub throws for any converter that does not
        /// override it.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        /// <summary>
        /// A value of another type gives null here, where MvvmCross catches the failed cast and
        /// gives UnsetValue.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TFrom from || value == null ? Convert(value == null ? default : (TFrom)value, targetType, parameter, culture) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TTo to || value == null ? ConvertBack(value == null ? default : (TTo)value, targetType, parameter, culture) : null;

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
            => Convert(value);

        // The shorter form the shared converters override when they need only the value.
        protected virtual TTo Convert(TFrom value)
            => throw new NotImplementedException();

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }

    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new();

        public void AddOrOverwrite(string name, IMvxValueConverter converter) => _converters[name] = converter;

        public IMvxValueConverter Find(string converterName) => _converters.TryGetValue(converterName, out var converter) ? converter : null;

        public IEnumerable<IMvxValueConverter> Converters => _converters.Values;
    }
}
