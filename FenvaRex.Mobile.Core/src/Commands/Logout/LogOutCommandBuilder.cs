/*
 * Wraps the logout action as a guarded command that is marked as a long operation. The
 * confirmation step itself lives in the action and is chosen here through
 * LogOutMode.WithConfirmation.
 */
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Commands.Logout
{
    /// <summary>
    /// Attaches the "Logout" title to this command type through the project's Title attribute.
    /// </summary>
    [Title("Logout")]
    public class LogOutCommandBuilder : AsyncGuardedCommandBuilder, ILogOutCommandBuilder
    {
        private readonly ILogOutAction _logOut;

        public LogOutCommandBuilder(ILogOutAction logOut)
        {
            _logOut = logOut;
        }

        protected override bool ShouldNotifyAboutLongOperation => true;

        /// <summary>
        /// Only forwards to the base class, so its handling of the action source is kept.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        /// <summary>
        /// The user asked to log out, so the action asks for confirmation first.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _logOut.ExecuteGuarded(LogOutMode.WithConfirmation, cancellationToken);
    }
}
