/*
 * Carries one failed action's exception to the exception handlers, together with the source of
 * that action and whether the page changed while it ran. Everything except the finish flag is
 * fixed when the object is constructed.
 */
using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public class ExceptionHandlingAction<TException> : IExceptionHandlingAction<TException>
        where TException : Exception
    {
        /// <summary>
        /// Starts false, and only a handler can change it through HandlingShouldFinish.
        /// </summary>
        private bool _handlingShouldFinish;
        private readonly ActionSource _failedActionSource;
        private readonly bool _wasPageChangedSinceActionStart;
        private readonly TException _exception;

        /// <summary>
        /// No argument is checked, so a null exception is stored exactly as given.
        /// </summary>
        public ExceptionHandlingAction(TException exception, ActionSource failedActionSource,
            bool wasPageChangedSinceActionStart)
        {
            _failedActionSource = failedActionSource;
            _wasPageChangedSinceActionStart = wasPageChangedSinceActionStart;
            _exception = exception;
        }

        /// <summary>
        /// Set by a handler that has fully dealt with the exception, so no later handler runs.
        /// </summary>
        public bool HandlingShouldFinish
        {
            get => _handlingShouldFinish;
            set => _handlingShouldFinish = value;
        }

        public ActionSource FailedActionSource => _failedActionSource;

        public bool WasPageChangedSinceActionStart => _wasPageChangedSinceActionStart;

        public TException Exception => _exception;
    }
}
