/*
 * Read-only record of one performance diagnostic result: a title, a value already held as text,
 * and a DateTime. Unlike the other dev interfaces, it does not extend IPOBase.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces
{
    public interface IPerformanceDiagnosticResultPO
    {
        string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        DateTime Date
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
