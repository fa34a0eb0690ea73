using System;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Builders.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Common;
using FenvaRex.Mobile.Core.Watchlist.Validators.Interfaces;
using MvvmCross.Navigation;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// Default handler for cancellation; it takes no dependencies, so it cannot notify the user
    /// itself.
    /// </summary>
    [DefaultExceptionHandler]
    public class OperationCanceledExceptionHandler : ExceptionHandler<OperationCanceledException>
    {        
        public OperationCanceledExceptionHandler()
        {
        }
    }
}
