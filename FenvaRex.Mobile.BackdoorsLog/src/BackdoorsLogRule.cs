using FenvaRex.Mobile.BackdoorsLog.Constants;
using NLog;
using NLog.Config;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.BackdoorsLog
{
    /// <summary>
    /// Routes log events to the backdoor target.
    /// </summary>
    public partial class BackdoorsLogRule : LoggingRule
    {
    }
}
