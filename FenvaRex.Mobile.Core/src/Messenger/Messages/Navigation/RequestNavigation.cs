using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Navigation
{
    /// <summary>
    /// Asks for the confirmation screen of a placed transaction, in the execution context of the command that placed it.
    /// </summary>
    public class RequestNavigation : MvxMessage
    {
        public RequestNavigation(IExecutionContext context) : base((object)context ?? typeof(RequestNavigation))
        {
            Context = context;
        }

        public IExecutionContext Context { get; }

        public object TransactionConfirmationPrepareParams { get; set; }

        public MvxRequestedBy ContextForVisibilityChange { get; set; }
    }
}
