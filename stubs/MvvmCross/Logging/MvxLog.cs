// Stand-in for MvvmCross's logging abstraction of its 6.x line (MvxLogLevel, IMvxLog), which the
// packaged MvvmCross no longer carries: each entry goes to the trace listeners.
using System;
using System.Diagnostics;

namespace MvvmCross.Logging
{
    public enum MvxLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    public interface IMvxLog
    {
        bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters);
    }

    public class MvxLog : IMvxLog
    {
        private readonly string _name;

        public MvxLog(string name) => _name = name;

        public bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters)
        {
            if (messageFunc == null)
                return true;

            var message = formatParameters.Length == 0 ? messageFunc() : string.Format(messageFunc(), formatParameters);
            Trace.WriteLine($"{logLevel} {_name}: {message}{(exception == null ? "" : " " + exception)}");
            return true;
        }
    }
}
