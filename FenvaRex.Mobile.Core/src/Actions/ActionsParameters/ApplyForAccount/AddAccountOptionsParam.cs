using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount
{
    /// <summary>
    /// One account option to add to the options list: its kind, the title of its link, and the
    /// command its button runs.
    /// </summary>
    public class AddAccountOptionsParam
    {
        public AddAccountOptionsParam(RegulatorAccountType accountTypeId, string title, ICiObservableCollection<IAccountOptionSelectorPO> options, IMvxCommand command)
        {
            AccountTypeId = accountTypeId;
            Title = title;
            Options = options;
            Command = command;
        }

        public RegulatorAccountType AccountTypeId { get; }
        public string Title { get; }
        public ICiObservableCollection<IAccountOptionSelectorPO> Options { get; }
        public IMvxCommand Command { get; }
    }
}
