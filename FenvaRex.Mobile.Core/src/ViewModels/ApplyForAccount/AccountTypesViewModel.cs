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
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;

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
        /// A selection coming from a view binding goes through the same command as a tap, keeping
        /// the flags on every item in step.
        /// </summary>
        public IAccountTypeSelectorPO SelectedAccountType
        {
            get => _selectedAccountType;
            set => AccountTypeSelectedCommand.Execute(value);
        }

        public ICiObservableCollection<IAccountTypeSelectorPO> AccountTypes { get; } = new CiObservableCollection<IAccountTypeSelectorPO>();

        public bool IsLiveAccount { get; private set; }

        public string GeneralDescriptionText => LocalizationProvider["OpenAccountSpreadBetting_AboutAccountDescription"];

        public string SelectAccountTypeHeaderText => LocalizationProvider["OpenAccountSpreadBetting_SelectYourAccountTypeHeader"];

        public string StartApplicationButtonText => LocalizationProvider["OpenAccountSpreadBetting_OpenAnAccount"];

        #endregion

        #region Constructors

        public AccountTypesViewModel(IPrepareAccountTypesAction prepareAccountTypesAction, IApplyForAccountWebBrowserHandlerService applyForAccountWebBrowserHandlerService)
        {
            _prepareAccountTypesAction = prepareAccountTypesAction;
            _applyForAccountWebBrowserHandlerService = applyForAccountWebBrowserHandlerService;

            // The action fills this view model's list, so it is its data context.
            _prepareAccountTypesAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);

            AccountTypeSelectedCommand = new MvxCommand<IAccountTypeSelectorPO>(AccountTypeSelectedExecute);

            // The command parameter is passed on as a string; the service opens the selected
            // account type's link whatever it is.
            StartApplicationCommand = this.ToMvxCommand(async s => { await StartApplicationExecute(s as string); });
        }

        #endregion

        #region PrivateMethods

        private async Task StartApplicationExecute(string param)
        {
            IsBusy = true;
            // Needs an account type to have been selected first, since the link is read from the
            // current selection.
            await _applyForAccountWebBrowserHandlerService.StartWebBrowserApplicationProcess(_selectedAccountType.WebLink);
            IsBusy = false; 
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
                accountType.IsSelected = (accountType == selectAccountType);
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
            IsBusy = true;

            //set page title
            Title = parameter.Title;

            IsLiveAccount = parameter.IsLiveAccount;

            //now make some service call which will return the available account types
            await _prepareAccountTypesAction.ExecuteGuarded();

            // Picks up any item that the action marked as selected, so a later start uses it;
            // stays null when none is marked.
            _selectedAccountType = AccountTypes.FirstOrDefault(s => s.IsSelected);

            IsBusy = false;
        }


        /// <summary>
        /// Reloads the account types after a lost connection and takes the selection again from the
        /// reloaded items.
        /// </summary>
        public override async void OnConnectionRestored()
        {
            IsBusy = true;

            //now make some service call which will return the available account types
            await _prepareAccountTypesAction.ExecuteGuarded();

            _selectedAccountType = AccountTypes.FirstOrDefault(s => s.IsSelected);

            IsBusy = false;
        }

        #endregion
    }
}
