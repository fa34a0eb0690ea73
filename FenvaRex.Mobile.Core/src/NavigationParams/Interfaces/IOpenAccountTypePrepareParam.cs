/*
 * Read-only parameters for opening the account-type screen: whether the account is live, and the
 * title to show.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IOpenAccountTypePrepareParam
    {
        bool IsLiveAccount { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string Title { get; }
    }
}
