using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Navigation
{
    /// <summary>
    /// Asks for the warning shown when a dealer rejected a trade: a title and either a body or what the user's answer runs.
    /// </summary>
    public class RequestApprovalRejected : MvxMessage
    {
        public RequestApprovalRejected(string title, string body) : base(typeof(RequestApprovalRejected))
        {
            Title = title;
            Body = body;
        }

        public RequestApprovalRejected(string title, Action onAction) : base(typeof(RequestApprovalRejected))
        {
            Title = title;
            OnAction = onAction;
        }

        public string Title { get; }

        public string Body { get; }

        public Action OnAction { get; }
    }
}
