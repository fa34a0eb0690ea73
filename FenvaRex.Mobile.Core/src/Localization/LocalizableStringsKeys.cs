/*
 * Holds the resource keys for the biometric prompts and their outcome messages.
 */
namespace FenvaRex.Mobile.Core.Localization
{
    /// <summary>
    /// Keys of the localized strings the biometric dialogs show.
    /// </summary>
    public static class LocalizableStringsKeys
    {
        /// <summary>
        /// Most of these values drop the Key suffix of the constant's name, so they are written as
        /// literals. Only AppIdHasBeenDisabled uses nameof and matches its name.
        /// </summary>
        public const string BiometricActionTitleKey = "BiometricActionTitle";
        public const string AppIdHasBeenDisabled = nameof(AppIdHasBeenDisabled);
        public const string UpdateVersionForIDMessageKey = "UpdateVersionForIDMessage";
        public const string BiometricActionUnsuccessfulKey = "BiometricActionUnsuccessful";
        public const string BiometricActionSuccessfulKey = "BiometricActionSuccessful";
        public const string BiometricTryAgainKey = "BiometricTryAgain";
    }
}
