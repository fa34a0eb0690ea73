/*
 * Joins one shared root with a per-category segment to form registration name prefixes for UI
 * library types, controls, fragments and activities. Every member is const, so the results can be
 * used inside attribute arguments such as Register.
 */
namespace FenvaRex.Mobile.Droid.Constants
{
    /// <summary>
    /// Builds Java registration names, for example "fenvarex.mobile.droid.activities." plus the type
    /// name.
    /// </summary>
    public static class RegistrationConstants
    {
        /// <summary>
        /// Ends in a dot, as each segment does, so a type name can be appended directly.
        /// </summary>
        private const string RegistrationNamePrefix = "fenvarex.mobile.droid.";

        private const string UILibraryRegistrationNamePrefixPart = "uilibrary.";
        private const string ControlsRegistrationNamePrefixPart = "controls.";
        public const string UILibraryRegistrationNamePrefix = RegistrationNamePrefix + UILibraryRegistrationNamePrefixPart;
        /// <summary>
        /// For example, this gives "fenvarex.mobile.droid.controls.".
        /// </summary>
        public const string ControlsRegistrationNamePrefix = RegistrationNamePrefix + ControlsRegistrationNamePrefixPart;

        private const string FragmentsRegistrationNamePrefixPart = "fragments.";
        public const string FragmentsRegistrationNamePrefix = RegistrationNamePrefix + FragmentsRegistrationNamePrefixPart;

        private const string ActivitiesRegistrationNamePrefixPart = "activities.";
        public const string ActivitiesRegistrationNamePrefix = RegistrationNamePrefix + ActivitiesRegistrationNamePrefixPart;
    }
}
