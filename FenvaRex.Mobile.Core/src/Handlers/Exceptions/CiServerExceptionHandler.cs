using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Handlers.Exceptions.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using MvvmCross.Plugin.Messenger;
using NLog;
using Refit;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.Handlers.Exceptions
{
    /// <summary>
    /// Takes a failed API call whose body is the server's own error, and shows the server's message.
    /// </summary>
    public class CiServerExceptionHandler : ExceptionHandler<ApiException>, IGlobalExceptionHandler
    {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        private readonly IMvxMessenger _messenger;

        public CiServerExceptionHandler(IMvxMessenger messenger)
        {
            _messenger = messenger;
        }

        public override async Task<bool> CanHandle(Exception exception) =>
            !string.IsNullOrEmpty((await ServerErrorOf(exception))?.ErrorMessage);

        public override async Task Handle(IExceptionHandlingAction<ApiException> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            AnotarLogger.Debug(exception, exception.Message);
            var serverError = await ServerErrorOf(exception);
            _messenger.Publish(new ExceptionMessage(this, exception, serverError.ErrorMessage,
                exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            exceptionHandlingAction.HandlingShouldFinish = true;
        }

        /// <summary>
        /// The server's error body of a failed API call; null for any other failure or body.
        /// </summary>
        internal static async Task<ApiErrorResponseDTO> ServerErrorOf(Exception exception)
        {
            // A refused session (401) is no error to show: the default API handler logs the user out.
            if (exception is not ApiException apiException || apiException.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                return null;
            }

            try
            {
                return await apiException.GetContentAsAsync<ApiErrorResponseDTO>();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
