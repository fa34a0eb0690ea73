/*
 * Read-only contract for one entry in a developer options list: a title, a nested flag, and a call
 * that makes the view read the option's details again.
 */
#region Using Directives

using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces
{
    public interface IDevOptionPO : IPOBase
    {
        string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsNested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Has the view read the option's details again.
        /// </summary>
        void RefreshDetails();
    }
}
