using MvvmCross.Converters;
namespace FenvaRex.Mobile.Core.Converters.Biometric
{
    /// <summary>
    /// Maps a biometric authentication type from Plugin.Fingerprint to a bool.
    /// </summary>
    public class BiometricAuthenticationTypeToBoolConverter : MvxValueConverter<Plugin.Fingerprint.Abstractions.AuthenticationType, bool>
    {
    }
}
