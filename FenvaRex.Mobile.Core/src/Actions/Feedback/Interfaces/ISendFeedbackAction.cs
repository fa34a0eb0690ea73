using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;

namespace FenvaRex.Mobile.Core.Actions.Feedback.Interfaces
{
    /// <summary>
    /// Sends the feedback form; the result tells whether it was sent.
    /// </summary>
    public interface ISendFeedbackAction
    {
        Task<bool> DoSendFeedbackAction(SendFeedbackParameter parameter);
    }
}
