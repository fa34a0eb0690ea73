/*
 * Base type whose only state is a text log that all subclasses share.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace FenvaRex.Mobile.UITests.Backdoors.Common
{
    public class BackdoorsBase
    {
        /// <summary>
        /// Static, so every subclass and every instance reads and writes the same buffer for the
        /// life of the process.
        /// </summary>
        protected static readonly StringBuilder _log;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackdoorsBase()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BackdoorsBase()
        {
            _log = new StringBuilder();
        }
    }
}
