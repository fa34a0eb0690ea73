using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class ActionSourceExtensions
    {
        /// <summary>
        /// The name of the component an action was started from.
        /// </summary>
        public static string Component(this ActionSource actionSource) => actionSource.ToString();
    }
}
