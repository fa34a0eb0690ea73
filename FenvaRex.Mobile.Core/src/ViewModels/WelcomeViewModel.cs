/*
 * Backs the welcome page. It offers three navigation commands (log in, open a live account, open a
 * demo account), a region- and language-specific disclaimer, and a list of slides. The commands
 * and the disclaimer are produced once in the constructor from injected builders and providers.
 * The slides are fetched from the factory on first read. Starting the view clears the stored
 * setting that asks for the welcome page to be shown.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public class WelcomeViewModel : ViewModelBase, IWelcomeViewModel
    {
        private readonly IWelcomeSlideFactory _welcomeSlideFactory;
        private readonly IBrandInfoProvider _brandInfoProvider;
        private readonly IRegionalDisclaimerProvider _regionalDisclaimerProvider;
   
        private readonly IMvxAsyncCommand _navigateToApplyDemoAccountCommand;
        private readonly IMvxAsyncCommand _navigateToLoginViewModelCommand;
        private readonly IMvxAsyncCommand _navigateToApplyforLiveAccountCommand;

        private string _disclaimer;
        private IList<IWelcomeSlidePO> _slides;

        public WelcomeViewModel(IWelcomeSlideFactory welcomeSlideFactory,
            INavigateToLoginViewModelCommandBuilder navigateToLoginViewModel,
            IWelcomeNavigateToApplyForDemoAccountCommandBuilder navigateToApplyForDemoAccountCommandBuilder,
            IWelcomeNavigateToApplyForLiveAccountCommandBuilder navigateToApplyForLiveAccountCommandBuilder,
            IBrandInfoProvider brandInfoProvider,
            IRegionalDisclaimerProvider regionalDisclaimerProvider)
        {
            // The factory and both providers are checked for null and kept. The command builders
            // are used only in this constructor, to build their commands.
            _welcomeSlideFactory = welcomeSlideFactory ?? throw new ArgumentNullException(nameof(welcomeSlideFactory));

            _brandInfoProvider = brandInfoProvider ?? throw new ArgumentNullException(nameof(brandInfoProvider));
            _regionalDisclaimerProvider = regionalDisclaimerProvider ?? throw new ArgumentNullException(nameof(regionalDisclaimerProvider));
            // Each builder is called once, so every read of a command property returns the same
            // instance.
            _navigateToLoginViewModelCommand = navigateToLoginViewModel.BuildCommand();
            _navigateToApplyDemoAccountCommand = navigateToApplyForDemoAccountCommandBuilder.BuildCommand();
            _navigateToApplyforLiveAccountCommand = navigateToApplyForLiveAccountCommandBuilder.BuildCommand();
            // The disclaimer is chosen by the brand's internal region and the two-letter language
            // of the current UI culture, for example "en" under en-GB. It is read once here, so a
            // later culture change does not update it.
            Disclaimer = _regionalDisclaimerProvider.GetRegionalDisclaimer(_brandInfoProvider.GetInternalRegion(), System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Once seen, the welcome is not shown at the next starts.
        /// </summary>
        public override void ViewStart()
        {
            base.ViewStart();
            Storage.Settings.ShouldShowWelcomeScreen = false;
        }

        #region Command Properties

        public IMvxAsyncCommand NavigateToLoginViewModelCommand  => _navigateToLoginViewModelCommand;

        /// <summary>
        /// Despite its name, this property exposes the live-account command; the demo account has
        /// its own command below.
        /// </summary>
        public IMvxAsyncCommand NavigateToCreateAnAccount  => _navigateToApplyforLiveAccountCommand;

        public IMvxAsyncCommand NavigateToCreateDemoAccount => _navigateToApplyDemoAccountCommand;

        #endregion

        #region Bindable Properties

        /// <summary>
        /// The region's disclaimer, null when it has none. Each assignment raises a change notification even if the text is unchanged.
        /// </summary>
        public string Disclaimer
        {
            get => _disclaimer;
            set
            {
                _disclaimer = value;
                RaisePropertyChanged();
            }
        }

        public IList<IWelcomeSlidePO> Slides
        {
            get
            {
                // The first read asks the factory and stores the list through the setter, which
                // raises PropertyChanged from inside the getter. If the factory returns null, the
                // next read asks the factory again.
                if (_slides == null)
                    Slides = _welcomeSlideFactory.GetSlides();

                return _slides;
            }
            private set
            {
                _slides = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }
}
