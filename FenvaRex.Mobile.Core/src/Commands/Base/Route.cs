using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// The action source and invocation origin a command runs on.
    /// </summary>
    public class Route
    {
        public Route(ActionSource actionSource, InvocationOrigin invocationOrigin)
        {
            ActionSource = actionSource;
            InvocationOrigin = invocationOrigin;
        }

        public ActionSource ActionSource { get; }

        public InvocationOrigin InvocationOrigin { get; }
    }
}
