using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// The regulatory-message trigger that the regulatory message screen handles: set by whoever
    /// opens the screen, taken once by the screen as it starts.
    /// </summary>
    public static class RegMessageHelper
    {
        private static RegulatoryMessageTrigger? _target;

        public static void SetTarget(RegulatoryMessageTrigger trigger) => _target = trigger;

        /// <summary>
        /// The trigger to handle, or null when none was set since the last time it was taken.
        /// </summary>
        public static RegulatoryMessageTrigger? TranslateTargetPo()
        {
            var target = _target;
            _target = null;
            return target;
        }

        public static Task Execute(this IHandleRegulatoryMessagesAction action, RegulatoryMessageTrigger? trigger) =>
            action.ExecuteGuarded(trigger.Value);
    }
}
