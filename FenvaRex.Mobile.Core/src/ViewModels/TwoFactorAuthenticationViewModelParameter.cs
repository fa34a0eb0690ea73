/*
 * Carries the authentication details into a two-factor step together with an OnResult callback,
 * and wraps that step's outcome as a single bool.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public class TwoFactorAuthenticationViewModelParameter : ITwoFactorAuthenticationViewModelParameter, IResultParameter<ITwoFactorAuthenticationViewModelResult>
    {
        public TwoFactorAuthenticationViewModelParameter(IAuthenticationDetails details)
        {
            AuthDetails = details;
        }

        public IAuthenticationDetails AuthDetails { get; set; }

        /// <summary>
        /// Async callback that takes the result; it is settable and stays null until assigned.
        /// </summary>
        public Func<ITwoFactorAuthenticationViewModelResult, Task> OnResult { get; set; }
    }

    public class TwoFactorAuthenticationViewModelResult : ITwoFactorAuthenticationViewModelResult
    {
        public TwoFactorAuthenticationViewModelResult(bool result)
        {
            Result = result;
        }

        public bool Result { get; set; }
    }
}
