using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Feedback.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    /// <summary>
    /// The feedback form to send, with the execution context of the command sending it.
    /// </summary>
    public class SendFeedbackParameter
    {
        public SendFeedbackParameter(IExecutionContext executionContext, IFeedbackPO feedback) =>
            (ExecutionContext, Feedback) = (executionContext, feedback);

        public IExecutionContext ExecutionContext { get; }

        public IFeedbackPO Feedback { get; }
    }
}
