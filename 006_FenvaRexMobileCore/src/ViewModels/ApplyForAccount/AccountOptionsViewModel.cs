using FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.ApplyForAccount
{
    [Title("AccountOptionsTitle")]
    public class AccountOptionsViewModel : ViewModelBase, IAccountOptionsViewModel
    {
        private readonly IPrepareAccountOptionsAction _prepareAccountOptionsAction;
        private readonly ICiObservableCollection<IAccountOptionSelectorPO> _accountOptions;

        public AccountOptionsViewModel(IPrepareAccountOptionsAction prepareAccountOptionsAction)
        {
            _prepareAccountOptionsAction = prepareAccountOptionsAction;
            // No prepare command is attached here, so the options stay empty until
            // _prepareAccountOptionsAction fills them.
            _accountOptions = new CiObservableCollection<IAccountOptionSelectorPO>();
        }

        public ICiObservableCollection<IAccountOptionSelectorPO> AccountOptions => _accountOptions;
    }
}
