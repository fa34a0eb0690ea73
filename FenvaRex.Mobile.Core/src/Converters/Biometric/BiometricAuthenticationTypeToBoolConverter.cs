/*
 * Tells bindings whether the fingerprint plugin reports any authentication type. Every value other
 * than None converts to true, not just one specific reader kind.
 */
using MvvmCross.Converters;
namespace FenvaRex.Mobile.Core.Converters.Biometric
{
    public class BiometricAuthenticationTypeToBoolConverter : MvxValueConverter<Plugin.Fingerprint.Abstractions.AuthenticationType, bool>
    {
        /// <summary>
        /// True where the device has a biometric reader.
        /// </summary>
        protected override bool Convert(Plugin.Fingerprint.Abstractions.AuthenticationType value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture) => value != Plugin.Fingerprint.Abstractions.AuthenticationType.None;
    }
}
