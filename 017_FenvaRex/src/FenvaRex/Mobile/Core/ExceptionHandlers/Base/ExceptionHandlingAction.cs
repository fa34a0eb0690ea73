using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    /// <summary>
    /// Describes a failed action for the handlers: the exception, where it came from, and whether
    /// the page changed meanwhile.
    /// </summary>
    public class ExceptionHandlingAction<TException> : IExceptionHandlingAction<TException>
        where TException : Exception
    {
        private bool _handlingShouldFinish;
        private readonly ActionSource _failedActionSource;
        private readonly bool _wasPageChangedSinceActionStart;
        private readonly TException _exception;

        public ExceptionHandlingAction(TException exception, ActionSource failedActionSource,
            bool wasPageChangedSinceActionStart)
        {
            _failedActionSource = failedActionSource;
            _wasPageChangedSinceActionStart = wasPageChangedSinceActionStart;
            _exception = exception;
        }

        /// <summary>
        /// Write-only property, so handlers can set the finish flag but cannot read it here.
        /// </summary>
        public bool HandlingShouldFinish
        {
            set => _handlingShouldFinish = value;
        }

        public ActionSource FailedActionSource => _failedActionSource;

        public bool WasPageChangedSinceActionStart => _wasPageChangedSinceActionStart;

        public TException Exception => _exception;
    }
}
