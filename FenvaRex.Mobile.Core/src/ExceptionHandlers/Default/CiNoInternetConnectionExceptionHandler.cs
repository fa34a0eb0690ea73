/*
 * Default handler for the no-internet-connection exception. It publishes a no-internet message and
 * marks handling as finished, so the failure goes no further. Unlike the other default handlers
 * here, it takes nothing in its constructor and looks up the messenger from the MvvmCross
 * container each time it handles an exception. It logs nothing.
 */
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using MvvmCross;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Converters;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common.Exceptions;
using CiNoInternetConnectionException = SOLRIRO.FenvaRex.Common.Exceptions.CiNoInternetConnectionException;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    [DefaultExceptionHandler]
    public class CiNoInternetConnectionExceptionHandler : ExceptionHandler<CiNoInternetConnectionException>
    {        
        public CiNoInternetConnectionExceptionHandler()
        {
        }

        /// <summary>
        /// A request that found no connection shows the no-internet dialog, and the handling ends here.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<CiNoInternetConnectionException> exceptionHandlingAction)
        {
            // The messenger is resolved at this point, so it must be registered before the first
            // such exception arrives.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new NoInternetConnectionMessage(this, exceptionHandlingAction.Exception));
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
