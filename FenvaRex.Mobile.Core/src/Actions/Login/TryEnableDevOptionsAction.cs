/*
 * Turns on the developer options when the user typed one fixed username and keyword into the login
 * form, and reports whether it did.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using SOLRIRO.Shared.Abstractions.Dev;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class TryEnableDevOptionsAction : GuardedResultAction<LogInActionParameters, bool>, ITryEnableDevOptionsAction
    {
        private const string RequiredUsername = "gimmeDevButton";
        private const string RequiredKeyword = "<DEV_OPTIONS_KEYWORD>";

        private readonly IDevOptionsService _devOptionsService;

        public TryEnableDevOptionsAction(IDevOptionsService devOptionsService)
        {
            _devOptionsService = devOptionsService;
        }

        protected override Task<bool> Execute(LogInActionParameters parameter, CancellationToken cancellationToken)
        {
            var (username, password, source) = parameter;

            // All three checks must hold. Parameters built by LoginWithSession carry a different
            // source and never match, whatever their text.
            var dataIsValid = username == RequiredUsername && password == RequiredKeyword &&
                              source == LogInActionParametersSource.User;

            if (dataIsValid)
            {
                // Only ever sets the flag to true; a non-matching login leaves it as it was.
                _devOptionsService.DevOptionsVisible = true;
                return Task.FromResult(true);
            }

            return Task.FromResult(false);
        }
    }
}
