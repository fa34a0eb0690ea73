/*
 * Drives the two-factor log-on step: Prepare receives the authentication details and fills
 * SendOptions with at most one phone and one email method, mapped to presentation objects.
 * Choosing an option through SelectedSendOption requests a code for it, and every TwoFaCode
 * assignment runs validation. Both requests go through commands built fresh from injected
 * builders, which get this view model attached as their data context in the constructor.
 * CloseWithResultCommand closes the page with a result and opens the welcome page when the close
 * does not succeed.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Mapster;
using MapsterMapper;
using MvvmCross.Commands;
using Polly;
using System.Linq;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.ViewModels
{
    [Title(nameof(TwoFactorAuthenticationViewModel))]
    public class TwoFactorAuthenticationViewModel : ResultViewModelBase<IAuthenticationDetails, RefBool>, ITwoFactorAuthenticationViewModel
    {
        private const string SelectOne = "SelectOne";

        private readonly IMapper _mapper;

        private readonly IRequestTwoFactorCodeCommandBuilder _requestTwoFactorCodeCommandBuilder;

        private readonly IValidateTwoFactorCodeCommandBuilder _validateTwoFactorCodeCommandBuilder;

        private IMvxCommand<Additional2FaMethodPO> _requestTwoFactorCodeCommand;

        private IMvxCommand _validateTwoFactorCodeCommand;

        private MvxAsyncCommand<bool> _closeWithResultCommand;

        private readonly ICiObservableCollection<Additional2FaMethodPO> mSendOptions;

        private Additional2FaMethodPO mSelectedSendOption;

        private IAuthenticationDetails mAuthDetails;

        private string _twoFaCode;

        public TwoFactorAuthenticationViewModel(IRequestTwoFactorCodeCommandBuilder requestTwoFactorCodeCommandBuilder,
            IValidateTwoFactorCodeCommandBuilder validateTwoFactorCodeCommandBuilder,
            IMapper mapper)
        {
            // All three dependencies are required; a null one throws before the collection or any
            // command is created.
            _mapper = mapper ?? throw new System.ArgumentNullException(nameof(mapper));
            _requestTwoFactorCodeCommandBuilder = requestTwoFactorCodeCommandBuilder ?? throw new System.ArgumentNullException(nameof(requestTwoFactorCodeCommandBuilder));
            _validateTwoFactorCodeCommandBuilder = validateTwoFactorCodeCommandBuilder ?? throw new System.ArgumentNullException(nameof(validateTwoFactorCodeCommandBuilder));
            mSendOptions = new CiObservableCollection<Additional2FaMethodPO>();
            // The commands read the log-on's token and the typed code from this view model, so it is their data context.
            (requestTwoFactorCodeCommandBuilder as ExecutionContextInfrastructure.Interfaces.IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextInfrastructure.ExecutionContextKeys.DataContext, this);
            (validateTwoFactorCodeCommandBuilder as ExecutionContextInfrastructure.Interfaces.IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextInfrastructure.ExecutionContextKeys.DataContext, this);
        }

        #region Command Properties

        /// <summary>
        /// Created on first read and reused after that; each execution asks the builder for a new
        /// command and runs it with the chosen option.
        /// </summary>
        public IMvxCommand<Additional2FaMethodPO> RequestTwoFactorCodeCommand => _requestTwoFactorCodeCommand
            ?? (_requestTwoFactorCodeCommand = new MvxCommand<Additional2FaMethodPO>(x => _requestTwoFactorCodeCommandBuilder.BuildCommand().Execute(x)));

        public IMvxCommand ValidateTwoFactorCodeCommand => _validateTwoFactorCodeCommand
            ?? (_validateTwoFactorCodeCommand = new MvxCommand(() => _validateTwoFactorCodeCommandBuilder.BuildCommand().Execute()));

        /// <summary>
        /// The bool argument is cast to RefBool and returned as the page's result. When
        /// NavigationService.Close reports false, WelcomeViewModel is opened instead.
        /// </summary>
        public IMvxAsyncCommand<bool> CloseWithResultCommand => _closeWithResultCommand
            ?? (_closeWithResultCommand = new MvxAsyncCommand<bool>(async (parameter) =>
            {
                var result = await NavigationService.Close(this, (RefBool)parameter);

                if (result == false)
                    await NavigationService.Navigate<WelcomeViewModel>();
            }));

        #endregion

        public ICiObservableCollection<Additional2FaMethodPO> SendOptions => mSendOptions;

        /// <summary>
        /// Write-only: each assignment stores the option and at once requests a code for it, even
        /// when the value is null.
        /// </summary>
        public Additional2FaMethodPO SelectedSendOption
        {
            set
            {
                mSelectedSendOption = value;
                RequestTwoFactorCodeCommand.Execute(value);
            }
        }

        /// <summary>
        /// Set only by Prepare, so it is null until then.
        /// </summary>
        public IAuthenticationDetails AuthDetails
        {
            get => mAuthDetails;
            private set => mAuthDetails = value;
        }

        /// <summary>
        /// Every assignment starts validation at once, so a binding that updates per keystroke
        /// validates each partial code.
        /// </summary>
        public string TwoFaCode
        {
            get => _twoFaCode;
            set
            {
                // The field is written before the command runs, so validation sees the new code.
                _twoFaCode = value;
                ValidateTwoFactorCodeCommand.Execute();
            }
        }

        /// <summary>
        /// Both parameter and its TwoFactorAuthenticationMethods must not be null, or the lookups
        /// below throw.
        /// </summary>
        public override void Prepare(IAuthenticationDetails parameter)
        {
            this.AuthDetails = parameter;

            // Only the first method of each category is kept, and other categories are ignored.
            // Phone is always added before email: for [Email A, Phone B, Phone C], SendOptions
            // becomes [B, A]. Categories are compared as ints.
            var contactDetail = parameter.TwoFactorAuthenticationMethods;
            var phone = contactDetail
                .Where(x =>
                    ((int)x.ContactCategoryId)
                        .Equals((int)ContactCategory.Phone))
                .FirstOrDefault();
            var email = contactDetail
                .Where(x =>
                    ((int)x.ContactCategoryId)
                        .Equals((int)ContactCategory.Email))
                .FirstOrDefault();

            // A missing category adds nothing, so this call adds zero, one or two entries. They
            // are appended to whatever the collection already holds.
            if (phone != null)
            {
                mSendOptions.Add(_mapper.Map<Additional2FaMethodPO>(phone));
            }

            if (email != null)
            {
                mSendOptions.Add(_mapper.Map<Additional2FaMethodPO>(email));
            }
        }
    }
}
