using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// A step a command queues for the screens it leads to; it is processed once.
    /// </summary>
    public class NavigationTransaction
    {
        public Route Route { get; set; }

        public ActionSource ActionSource { get; set; }

        public InvocationOrigin InvocationOrigin { get; set; }

        public RouterResultChange RouterResultChange { get; set; }

        public bool IsProcessed { get; set; }
    }
}
