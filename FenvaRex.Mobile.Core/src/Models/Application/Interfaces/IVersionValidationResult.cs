/*
 * Declares the result of an app version check: a VersionState and an upgrade URL string to go with
 * it.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Application.Interfaces
{
    public interface IVersionValidationResult
    {
        VersionState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string AppUpgradeUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
