/*
 * On a UserLoggedOutMessage, tells the injected NIGO service to unsubscribe, then returns an
 * already finished task; the message contents are not read.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Logout;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Shell;
    public class UserLoggedOutShellMessageObserver : MessageObserver<UserLoggedOutMessage>
    {
        private readonly INIGOService _nigoService;
    
        public UserLoggedOutShellMessageObserver(INIGOService nigoService) : base(false)
        {
            _nigoService = nigoService;
        }
    
        protected override Task OnMessageArrived(Messages.Logout.UserLoggedOutMessage messageToHandle)
        {
            // Nothing is awaited here, and the completed task is returned straight after this
            // call.
            _nigoService.Unsubscribe();
            return Task.CompletedTask;
        }
    }
