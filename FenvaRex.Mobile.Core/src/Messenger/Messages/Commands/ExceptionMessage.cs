using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Commands
{
    /// <summary>
    /// A command failed; carries the exception, the text for the user and where the action came
    /// from.
    /// </summary>
    public class ExceptionMessage : MvxMessage
    {
        public ExceptionMessage(object sender, Exception exception, string message, ActionSource failedActionSource, bool wasPageChangedSinceActionStart)
            : base(sender)
        {
            Exception = exception;
            Message = message;
            FailedActionSource = failedActionSource;
            WasPageChangedSinceActionStart = wasPageChangedSinceActionStart;
        }

        public Exception Exception { get; }

        public string Message { get; }

        public ActionSource FailedActionSource { get; }

        public bool WasPageChangedSinceActionStart { get; }
    }
}
