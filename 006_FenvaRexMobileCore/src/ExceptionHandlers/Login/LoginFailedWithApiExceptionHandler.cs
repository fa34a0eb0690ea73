using FenvaRex.Mobile.Core.Actions.ApiError.Interfaces;
using FenvaRex.Mobile.Core.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Application.API.Login.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Commands.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Models.Login.Enums;
using FenvaRex.Mobile.Core.Models.Login.Interfaces;
using FenvaRex.Mobile.Core.Tasks.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Common;
using FenvaRex.Mobile.Core.ViewModels.Membership;
using SOLRIRO.Watchlists.Application.FloatingTrader.Services.Interfaces;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    /// <summary>
    /// Adds nothing to its base, so login failures caused by API errors get exactly the behaviour
    /// of LoginFailedApiExceptionHandlerBase; this separate type exists so it can be registered and
    /// resolved on its own.
    /// </summary>
    public class LoginFailedWithApiExceptionHandler : LoginFailedApiExceptionHandlerBase
    {
    }
}
