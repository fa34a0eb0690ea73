using FenvaRex.Mobile.Core.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Containers;
using FenvaRex.Mobile.Core.ExceptionHandlers.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Contracts.Responses.FetchLatestPrices.API.Enums.ServerResponses;
using SOLRIRO.ClientFinancialOverview.Infrastructure.Factories.Interfaces;
using MvvmCross.Converters;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common.Exceptions;
using CiNoInternetConnectionException = SOLRIRO.FenvaRex.Common.Exceptions.CiNoInternetConnectionException;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// Default handler for the no-connection exception; it takes no dependencies, so whatever it
    /// does relies only on the base class.
    /// </summary>
    [DefaultExceptionHandler]
    public class CiNoInternetConnectionExceptionHandler : ExceptionHandler<CiNoInternetConnectionException>
    {        
        public CiNoInternetConnectionExceptionHandler()
        {
        }
    }
}
