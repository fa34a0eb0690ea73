/*
 * Refreshes the shell's IsNIGO binding whenever a ContractChangedMessage arrives. It does this by
 * raising a property-changed notification on the injected shell view model, without computing
 * anything itself.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.User;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Shell;
    public class ContractChangedMessageShellObserver : MessageObserver<ContractChangedMessage>
    {
        private readonly IShellViewModel _shellViewModel;

        public ContractChangedMessageShellObserver(IShellViewModel shellViewModel) : base(false)
        {
            _shellViewModel = shellViewModel;
        }

        protected override Task OnMessageArrived(ContractChangedMessage messageToHandle)
        {
            // Returns the view model's notification task, so the handler finishes when that task
            // does.
            return _shellViewModel.RaisePropertyChanged(nameof(IShellViewModel.IsNIGO))!;
        }
    }
