/*
 * Holds the string keys used to look up values in the app's configuration. Each key is a constant
 * built from nameof parts joined by colons, so the nesting of the static classes mirrors a path in
 * the configuration. For example, Keys.BrandKey is "Keys:BrandKey". Because nameof supplies the
 * text, renaming a class or a constant changes the key, and the configuration source must then
 * change to match.
 */
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Config
{
    [ModularMonolithMigrationWorkaround("For now many of these keys are in use in Core project. We will split them step by step.")]
    public static class ConfigKeys
    {
        /// <summary>
        /// These two keys are top level and have no section prefix, so each value is just the
        /// constant's own name: "FenvaRexEnvironment" and "BrandConfigEnvironment".
        /// </summary>
        public const string FenvaRexEnvironment = nameof(FenvaRexEnvironment);
        public const string BrandConfigEnvironment = nameof(BrandConfigEnvironment);

        public static class EmailAddresses
        {
            /// <summary>
            /// Evaluates to "EmailAddresses:LogsRecipient".
            /// </summary>
            public const string LogsRecipient = nameof(EmailAddresses) + ":" + nameof(LogsRecipient);
        }

        public static class Keys
        {
            public const string BrandKey = nameof(Keys) + ":" + nameof(BrandKey);
            public const string BrandName = nameof(Keys) + ":" + nameof(BrandName);
            public const string ChasingReturnsStyle = nameof(Keys) + ":" + nameof(ChasingReturnsStyle);
            public const string AppleAppId = nameof(Keys) + ":" + nameof(AppleAppId);
            public const string ForgottenPasswordBrandParameter = nameof(Keys) + ":" + nameof(ForgottenPasswordBrandParameter);
            public const string DefaultTheme = nameof(Keys) + ":" + nameof(DefaultTheme);
            public const string IsFirstTimeJourneyEnabled =  nameof(Keys) + ":" + nameof(IsFirstTimeJourneyEnabled);

            /// <summary>
            /// nameof on a nested class yields only that class's own name, so the outer Keys
            /// segment is written out explicitly. Android here becomes
            /// "Keys:AppCenterKeys:Android".
            /// </summary>
            public static class AppCenterKeys
            {
                public const string Android = nameof(Keys) + ":" + nameof(AppCenterKeys) + ":" + nameof(Android);
                /// <summary>
                /// Uses the literal ":iOS" rather than nameof(IOS), so the key is
                /// "Keys:AppCenterKeys:iOS" and its last segment is spelled iOS, not IOS.
                /// </summary>
                public const string IOS = nameof(Keys) + ":" + nameof(AppCenterKeys) + ":iOS";
            }

            public static class AppKeys
            {
                public const string Android = nameof(Keys) + ":" + nameof(AppKeys) + ":" + nameof(Android);
                /// <summary>
                /// Uses the same ":iOS" spelling as AppCenterKeys.IOS, giving "Keys:AppKeys:iOS".
                /// </summary>
                public const string IOS = nameof(Keys) + ":" + nameof(AppKeys) + ":iOS";
            }

            public static class AutochartistKeys
            {
                /// <summary>
                /// Evaluates to "Keys:AutochartistKeys:ForBroker87", with the digits carried into
                /// the key exactly as they appear in the name.
                /// </summary>
                public const string ForBroker87 = nameof(Keys) + ":" + nameof(AutochartistKeys) + ":" + nameof(ForBroker87);
                public const string ForBroker36 = nameof(Keys) + ":" + nameof(AutochartistKeys) + ":" + nameof(ForBroker36);
            }

            public static class Localytics
            {
                public const string Android = nameof(Keys) + ":" + nameof(Localytics) + ":" + nameof(Android);
                /// <summary>
                /// Evaluates to "Keys:Localytics:iOS". Here the section is the class name
                /// Localytics, which lacks the Keys suffix its siblings carry.
                /// </summary>
                public const string IOS = nameof(Keys) + ":" + nameof(Localytics) + ":iOS";
            }

            public static class OnboardingKeys
            {
                public const string PublicKey = nameof(Keys) + ":" + nameof(OnboardingKeys) + ":" + nameof(PublicKey);
                public const string PrivateKey = nameof(Keys) + ":" + nameof(OnboardingKeys) + ":" + nameof(PrivateKey);
            }

            public static class TradingCentralKeys
            {
                /// <summary>
                /// The section name repeats in the key, giving
                /// "Keys:TradingCentralKeys:TradingCentral".
                /// </summary>
                public const string TradingCentral = nameof(Keys) + ":" + nameof(TradingCentralKeys) + ":" + nameof(TradingCentral);
            }
        }

        /// <summary>
        /// The sections from here on sit at the top level, not under Keys. For example, Urls.CiApi
        /// is "Urls:CiApi".
        /// </summary>
        public static class Urls
        {
            public const string ReleaseNotesWikiPage = nameof(Urls) + ":" + nameof(ReleaseNotesWikiPage);
            public const string Onboarding = nameof(Urls) + ":" + nameof(Onboarding);
            public const string Dralelia = nameof(Urls) + ":" + nameof(Dralelia);
            public const string CiApi = nameof(Urls) + ":" + nameof(CiApi);
            public const string SynevelApi = nameof(Urls) + ":" + nameof(SynevelApi);
            public const string ForgottenPasswordLinkFormat = nameof(Urls) + ":" + nameof(ForgottenPasswordLinkFormat);
            public const string ForgottenUsernameLink = nameof(Urls) + ":" + nameof(ForgottenUsernameLink);
            public const string ChasingReturnsApi = nameof(Urls) + ":" + nameof(ChasingReturnsApi);
            public const string DMAApi = nameof(Urls) + ":" + nameof(DMAApi);
            public const string PromoScreenFallbackLink = nameof(Urls) + ":" + nameof(PromoScreenFallbackLink);
        }

        public static class PerformanceMetricsConfigKeys
        {
            /// <summary>
            /// Evaluates to "PerformanceMetricsConfigKeys:PerformanceMetricsEnabled"; the class
            /// name, with its Keys suffix, forms the section.
            /// </summary>
            public const string PerformanceMetricsEnabled = nameof(PerformanceMetricsConfigKeys) + ":" + nameof(PerformanceMetricsEnabled);
        }

        public static class AutomationFeaturesConfigKeys
        {
            public const string AutomationFeatures = nameof(AutomationFeaturesConfigKeys) + ":" + nameof(AutomationFeatures);
        }

        public static class AppDiagnosticConfigKey
        {
            /// <summary>
            /// The singular class name becomes the section, giving
            /// "AppDiagnosticConfigKey:MemoryDiagnosticsSupport".
            /// </summary>
            public const string MemoryDiagnosticsSupport = nameof(AppDiagnosticConfigKey) + ":" + nameof(MemoryDiagnosticsSupport);
            public const string PerformanceDiagnosticsSupportEmailAddress = nameof(AppDiagnosticConfigKey) + ":" + nameof(PerformanceDiagnosticsSupportEmailAddress);
        }

        public static class MobileAppConfigKeys
        {
            public const string FirstTimeSetUpModuleEnabled = nameof(MobileAppConfigKeys) + ":" + nameof(FirstTimeSetUpModuleEnabled);
        }

        public static class UserOnboardingFeaturesConfigKeys
        {
            /// <summary>
            /// Evaluates to "UserOnboardingFeaturesConfigKeys:IsPushSoftAskEnabled".
            /// </summary>
            public const string IsPushSoftAskEnabled = nameof(UserOnboardingFeaturesConfigKeys) + ":" + nameof(IsPushSoftAskEnabled);
        }
    }
}
