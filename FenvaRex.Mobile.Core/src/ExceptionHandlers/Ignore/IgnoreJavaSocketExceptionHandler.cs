using System;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Ignore
{
    /// <summary>
    ///     <para>Handles Xamarin Java exceptions. Simply ignores it.</para>
    ///     <para>You can also take a look at:</para>
    ///     <example><see cref="IgnoreAnyExceptionHandler" /> - for any <see cref="Exception" /> </example>
    ///     <example><see cref="IgnoreJavaSocketExceptionHandler" /> - for <see cref="Exception" /> </example>
    /// </summary>
    [ExceptionHandlerFor(typeof(IFetchHeadlinesAction), typeof(IOpenArticleCommandBuilder))]
    public class IgnoreJavaSocketExceptionHandler : ExceptionHandler<Exception>
    {
        #region Constants

        /// <summary>
        /// Compared as a type name string because the shared library cannot reference the Android
        /// Java binding types directly; the name must match the runtime full name exactly,
        /// including case.
        /// </summary>
        private const string JavaNetSocketExceptionTypeFullName =
            "Java.Net.SocketException";

        #endregion

        public override Task<bool> CanHandle(Exception exception) =>
            Task.FromResult(exception?.GetType().FullName == JavaNetSocketExceptionTypeFullName);

        public override Task Handle(IExceptionHandlingAction<Exception> exceptionHandlingAction)
        {
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
