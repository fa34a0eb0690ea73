using System;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using MvvmCross.ViewModels;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Ignore
{
    /// <summary>
    ///     <para>Handles any exception. Simply ignores it.</para>
    ///     <para>You can also take a look at:</para>
    ///     <example><see cref="IgnoreAnyExceptionHandler" /> - for any <see cref="Exception" /> </example>
    ///     <example><see cref="IgnoreJavaSocketExceptionHandler" /> - for Xamarin Java SocketException </example>
    /// </summary>

    public class IgnoreAnyExceptionHandler : ExceptionHandler<Exception>
    {
        /// <summary>
        /// Logger name is the namespace joined directly to the class name with no dot between them,
        /// so logging rules must match that exact concatenated string, not the full type name.
        /// </summary>
        private static Logger AnotarLogger = LogManager.GetLogger(
            typeof(IgnoreAnyExceptionHandler).Namespace + nameof(IgnoreAnyExceptionHandler)
        );

        public override Task Handle(IExceptionHandlingAction<Exception> exceptionHandlingAction)
        {
            AnotarLogger.Debug(exceptionHandlingAction.Exception, exceptionHandlingAction.Exception.Message);
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
