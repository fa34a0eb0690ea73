/*
 * Declares a factory whose Create takes no arguments and returns a tolerance option.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IToleranceTransactionOptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IToleranceSelectableTransactionOption Create();
    }
}
