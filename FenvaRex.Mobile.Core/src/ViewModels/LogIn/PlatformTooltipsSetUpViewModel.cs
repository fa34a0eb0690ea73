/*
 * The platform-tooltips set-up prompt. It fills in SetUpViewModel's icon and texts, taking the
 * icon path from configuration and the texts from AppResources. It keeps the base's Enable and
 * Skip for now commands and the default skip text.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn
{
    public class PlatformTooltipsSetUpViewModel : SetUpViewModel, IPlatformTooltipsSetUpViewModel
    {
        private readonly IConfigService _configService;

        public PlatformTooltipsSetUpViewModel(IConfigService configService, IEnableCommandBuilder enableCommandBuilder, ISkipForNowCommandBuilder skipForNowCommandBuilder)
            : base(enableCommandBuilder, skipForNowCommandBuilder)
        {
            _configService = configService;
        }

        public override string IconPath
        {
            get
            {
                // The path is looked up by key on every get, so it follows the configuration
                // current at the time of reading.
                return _configService["AppImageWhale"];
            }
        }

        public override string Headline
        {
            get
            {
                return AppResources.PlatformTooltipsSetUpViewModelHeadline;
            }
        }

        public override string Subheadline
        {
            get
            {
                // The format text is returned as stored; nothing is substituted into it here.
                return AppResources.PlatformTooltipsSetUpViewModelSubheadlineFormat;
            }
        }

        public override string EnableButtonText
        {
            get
            {
                // All three texts are read from AppResources on each get rather than cached.
                return AppResources.PlatformTooltipsSetUpViewModelEnable;
            }
        }
    }
}
