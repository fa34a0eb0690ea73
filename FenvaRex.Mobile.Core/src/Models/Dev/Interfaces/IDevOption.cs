/*
 * Declares the base of the developer options: a string key and a flag saying whether the option
 * sits nested under another one.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Dev.Interfaces
{
    public interface IDevOption
    {
        string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        bool IsNested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
