using FenvaRex.Mobile.BackdoorsLog.Constants;
using NLog;
using NLog.Layouts;
using NLog.Targets;
using System.Runtime.CompilerServices;
using System.Text;

namespace FenvaRex.Mobile.BackdoorsLog
{
    /// <summary>
    /// Intercept NLog log events, and peform additional action with them.
    /// This is used to implement Backdoor Logs. It just needs to be added to
    /// NLog config to act as a target.
    /// 
    /// We currently log to an in-memory StringBuilder, and will call clear
    /// once we're done with the logs.
    /// </summary>
    public class BackdoorsLogTarget : TargetWithLayout
    {
        /// used as shared storage for all logs, we don't know how many 
        /// instances of our target will be created
        private static readonly StringBuilder _logs;

        /// <summary>
        /// NLog calls this once for each event routed to this target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Write(LogEventInfo logEvent)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackdoorsLogTarget()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BackdoorsLogTarget()
        {
            
        }

        /// <summary>
        /// Static, so it affects the logs of every target instance, since they all share one
        /// buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Clear()
        {
            
        }

        /// <summary>
        /// Only the setter is overridden, so reads fall through to the inherited getter.
        /// </summary>
        public override Layout Layout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        private Layout? _layout;
    }
}
