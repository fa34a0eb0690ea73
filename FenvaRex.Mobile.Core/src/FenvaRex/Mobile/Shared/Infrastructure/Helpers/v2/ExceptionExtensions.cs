using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.v2.Constants;
using MvvmCross;
using Newtonsoft.Json;
using NLog;
using Refit;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2
{
    public static class ExceptionExtensions
    {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A refusal that the server tells by its own error code and message, or an order it refused or rejected with its reason, leaves
        /// the user nothing to do but read it: it is shown in the error dialog and the failure is dealt with. Any other failure is left
        /// to the next handlers.
        /// </summary>
        public static bool HandleNonActionableError(this Exception exception)
        {
            var message = exception is OrderWasNotFilled ? exception.Message
                : ServerErrorOf(exception) is { ErrorCode: not 0, ErrorMessage: { Length: > 0 } } serverError ? serverError.ErrorMessage : null;
            if (message == null)
            {
                return false;
            }

            AnotarLogger.Debug(exception, message);
            _ = Mvx.IoCProvider.Resolve<IDialogService>().ShowErrorDialog(
                LocalizationProviderLocator.LocalizationProvider[LocalizationKey.Generic.ErrorTitle], message);
            return true;
        }

        /// <summary>
        /// Whether the failed API call carries a non-actionable error code, which is then shown as <see cref="HandleNonActionableError"/> shows it.
        /// </summary>
        public static Task<bool> CheckIfApiNonActionableExceptionCode(this ApiException exception) =>
            Task.FromResult(exception.HandleNonActionableError());

        /// <summary>
        /// The upgrade prompt failed: the start goes on (the shell checks a required upgrade itself), so the failure is only logged,
        /// and the log-in's failure dialog is not shown for it.
        /// </summary>
        public static bool HandleApplicationVersionValidationActionFailure(this Exception exception)
        {
            AnotarLogger.Warn(exception, "The application version prompt failed.");
            return true;
        }

        private static ApiErrorResponseDTO ServerErrorOf(Exception exception)
        {
            if (exception is not ApiException { Content: { Length: > 0 } content })
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<ApiErrorResponseDTO>(content);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
