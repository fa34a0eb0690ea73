using FenvaRex.Mobile.Core.Bootstrap;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.PriceAlerts
{
    /// <summary>
    /// One handler serves both create and update, so both failures take the same path.
    /// </summary>
    [ExceptionHandlerFor(
    typeof(ICreatePriceAlertCommandBuilder),
    typeof(IUpdatePriceAlertCommandBuilder))]
    public class CreatePriceAlertFailedHandler : ContextExceptionHandler<System.Exception, IPriceAlertDetailsViewModel>
    {
        /// <summary>
        /// Raw JSON fragment, quote marks included, matched against the server response body when
        /// the alert limit is reached.
        /// </summary>
        private const string AlertsAmountLimitReachedErrorCode = "\"ErrorCode\":12009";
        private readonly ILocalizationProvider _localizationProvider;

        public CreatePriceAlertFailedHandler(ILocalizationProvider localizationProvider)
        {
            _localizationProvider = localizationProvider;
        }
    }
}
