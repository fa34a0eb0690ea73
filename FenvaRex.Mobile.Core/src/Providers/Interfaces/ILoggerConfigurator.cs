/*
 * A logger configurator with two parameterless void calls, Configure and RefreshRules, neither of
 * which returns a result or status.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Providers.Interfaces
{
    public interface ILoggerConfigurator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Configure();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshRules();
    }
}
