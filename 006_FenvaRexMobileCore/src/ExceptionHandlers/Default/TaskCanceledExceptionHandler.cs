using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Builders.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Common;
using FenvaRex.Mobile.Core.Watchlist.Validators.Interfaces;
using MvvmCross.Navigation;
using NLog;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.Watchlists.Application.Analytics.Interfaces;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// TaskCanceledException derives from OperationCanceledException, so this more specific default
    /// takes precedence for task cancellations wherever the most derived match wins.
    /// </summary>
    [DefaultExceptionHandler]
    public class TaskCanceledExceptionHandler : ExceptionHandler<TaskCanceledException>
    {        
        public TaskCanceledExceptionHandler()
        {
        }
    }
}
