/*
 * Builds the forgotten-password link from configuration and opens it in the in-app web browser. A
 * lookup built in the constructor maps the device's two-letter language code to a culture
 * parameter. Japanese and Chinese have their own entries, and every other language, or a missing
 * one, falls back to English. The config service gives both the link format and the brand
 * parameter, which are combined with the language into one URL and passed to the browser page with
 * a localized title.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Login
{
    public class ForgottenPasswordTapCommand : AsyncGuardedCommandBuilder, IForgottenPasswordTapCommand
    {
        /// <summary>
        /// Used for any device language that is not in the lookup, including a null language.
        /// </summary>
        private const string DefaultLanguageParameter = "en";
        private const string JapaneseIso = "ja";
        private const string JapaneseLanguageParam = "ja-JP";
        private const string ChineseIso = "zh";
        private const string ChineseLanguageParam = "zh-CHS";
        /// <summary>
        /// Keys are two-letter codes as the device service reports them, and the dictionary uses
        /// the default case-sensitive string comparison, so "JA" would not match "ja" and would get
        /// "en".
        /// </summary>
        private readonly IReadOnlyDictionary<string, string> _languageIsoToCultureParameterDict;
        private readonly IConfigService _configService;
        private readonly IMvxNavigationService _mvxNavigationService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IDeviceInfoService _deviceInfoService;

        public ForgottenPasswordTapCommand
        (
            IConfigService configService,
            IMvxNavigationService mvxNavigationService,
            ILocalizationProvider localizationProvider,
            IDeviceInfoService deviceInfoService
        )
        {
            _configService = configService;
            _mvxNavigationService = mvxNavigationService;
            _localizationProvider = localizationProvider;
            _deviceInfoService = deviceInfoService;
            _languageIsoToCultureParameterDict = new Dictionary<string, string>
            {
                { JapaneseIso, JapaneseLanguageParam },
                { ChineseIso, ChineseLanguageParam }
            };
        }
        /// <summary>
        /// Opens the brand's forgotten-password page, in the device language's culture parameter,
        /// in the in-app web browser.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // A null device language is turned into an empty string first, because TryGetValue
            // throws on a null key. For example, "zh" gives "zh-CHS", while "fr" or null gives
            // "en".
            var languageParameter = _languageIsoToCultureParameterDict.TryGetValue(_deviceInfoService.TwoLetterISODeviceLanguage ?? string.Empty, out var cultureParameter)
                ? cultureParameter
                : DefaultLanguageParameter;
            // Placeholder {0} in the configured format gets the brand parameter and {1} gets the
            // language parameter, and a format that names a higher index makes string.Format
            // throw.
            var link = string.Format(_configService[ConfigKeys.Urls.ForgottenPasswordLinkFormat],
                _configService[ConfigKeys.Keys.ForgottenPasswordBrandParameter], languageParameter);
            // The navigation task is returned directly, so the command completes when the
            // navigation does.
            return _mvxNavigationService.Navigate<WebBrowserViewModel, IWebBrowserPrepareParams>(
                new WebBrowserPrepareParams { Title = _localizationProvider["ResetYourPassword"], Url = link },
                cancellationToken: cancellationToken);
        }
    }
}
