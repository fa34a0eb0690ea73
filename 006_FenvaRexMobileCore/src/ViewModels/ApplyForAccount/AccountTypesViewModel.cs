using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Commands;

using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.ApplyForAccount
{
    /// <summary>
    /// Lists the account types a user can open, keeps exactly one marked as selected and starts the
    /// online application for the chosen one.
    /// </summary>
    public class AccountTypesViewModel : ViewModelBase<IOpenAccountTypePrepareParam>, IAccountTypesViewModel
    {
        #region Variables

        private readonly IPrepareAccountTypesAction _prepareAccountTypesAction;
        private readonly IApplyForAccountWebBrowserHandlerService _applyForAccountWebBrowserHandlerService;
        private IAccountTypeSelectorPO _selectedAccountType;

        #endregion

        #region Commands

        public IMvxCommand<IAccountTypeSelectorPO> AccountTypeSelectedCommand { get; private set; }

        public IMvxCommand StartApplicationCommand { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only so that a selection coming from a view binding goes through the same command
        /// as a tap, keeping the flags on every item in step.
        /// </summary>
        public IAccountTypeSelectorPO SelectedAccountType
        {
            set => AccountTypeSelectedCommand.Execute(value);
        }

        public ICiObservableCollection<IAccountTypeSelectorPO> AccountTypes { get; }

        public bool IsLiveAccount { get; private set; }

        public string GeneralDescriptionText { get; }

        public string SelectAccountTypeHeaderText { get; }

        public string StartApplicationButtonText { get; }

        #endregion

        #region Constructors

        public AccountTypesViewModel(IPrepareAccountTypesAction prepareAccountTypesAction, IApplyForAccountWebBrowserHandlerService applyForAccountWebBrowserHandlerService)
        {
            _prepareAccountTypesAction = prepareAccountTypesAction;
            _applyForAccountWebBrowserHandlerService = applyForAccountWebBrowserHandlerService;

            //prepare individual texts
            GeneralDescriptionText = LocalizationProvider.Get("OpenAccountSpreadBetting_AboutAccountDescription");
            SelectAccountTypeHeaderText = LocalizationProvider.Get("OpenAccountSpreadBetting_SelectYourAccountTypeHeader");
            StartApplicationButtonText = LocalizationProvider.Get("OpenAccountSpreadBetting_OpenAnAccount");

            AccountTypeSelectedCommand = Command<IAccountTypeSelectorPO>(AccountTypeSelectedExecute);

            // The command parameter is passed on as a string; anything that is not a string
            // reaches the service as null.
            StartApplicationCommand = this.ToMvxCommand(async s => { await StartApplicationExecute(s as string); });
        }

        #endregion

        #region PrivateMethods

        private async Task StartApplicationExecute(string param)
        {
            Busy.SetBusy();
            // Needs an account type to have been selected first, since the live flag is read from
            // the current selection.
            await _applyForAccountWebBrowserHandlerService.StartWebBrowserApplicationProcess(param, _selectedAccountType.IsLiveAccountType);
            Busy.SetIdle(); 
        }

        /// <summary>
        /// Sets the chosen item as the only one flagged as selected; passing null clears the flag
        /// on every item.
        /// </summary>
        private void AccountTypeSelectedExecute(IAccountTypeSelectorPO selectAccountType)
        {
            _selectedAccountType = selectAccountType;

            //iterate throug all elements
            foreach (var accountType in AccountTypes)
            {
                //slect the one which was choosen and non-select all other
                accountType.IsSelectedAccountType = (accountType == selectAccountType);
            }
        }

        #endregion

        #region Base overrides

        /// <summary>
        /// Runs as async void, so the caller does not wait for the account types to load and
        /// exceptions are not returned to it.
        /// </summary>
        public override async void Prepare(IOpenAccountTypePrepareParam parameter)
        {
            Busy.SetBusy();

            //set page title
            Title = parameter.Title;

            IsLiveAccount = parameter.IsLive;

            //now make some service call which will return the available account types
            await _prepareAccountTypesAction.PrepareAccountTypesAction(AccountTypes);

            // Picks up any item that the action marked as selected, so a later start uses it;
            // stays null when none is marked.
            _selectedAccountType = AccountTypes.FirstOrDefault(s => s.IsSelectedAccountType);

            Busy.SetIdle();
        }


        /// <summary>
        /// Reloads the account types after a lost connection and takes the selection again from the
        /// reloaded items.
        /// </summary>
        public override async void OnConnectionRestored()
        {
            Busy.SetBusy();

            //now make some service call which will return the available account types
            await _prepareAccountTypesAction.PrepareAccountTypesAction(AccountTypes);

            _selectedAccountType = AccountTypes.FirstOrDefault(s => s.IsSelectedAccountType);

            Busy.SetIdle();
        }

        #endregion
    }
}
