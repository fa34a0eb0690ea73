/*
 * Parameterless command whose only work is to await the NIGO service's
 * ShowNIGOMessageIfNeededAsync. Whether a message actually appears is left to that service. The
 * long-operation notification is switched off for this command.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.User.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.User
{
    public class ShowNIGOMessageIfNeededCommandBuilder : AsyncGuardedCommandBuilder,
                                                         IShowNIGOMessageIfNeededCommandBuilder
    {
        private readonly INIGOService _nigoService;
        
        
        public ShowNIGOMessageIfNeededCommandBuilder(INIGOService nigoService)
        {
            _nigoService = nigoService;
        }


        /// <summary>
        /// Returns false so the base class's long-operation notification is not used for this
        /// command.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;


        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The cancellation token passed to this method is not handed on to the service call.
            await _nigoService.ShowNIGOMessageIfNeededAsync();
        }
    }
}
