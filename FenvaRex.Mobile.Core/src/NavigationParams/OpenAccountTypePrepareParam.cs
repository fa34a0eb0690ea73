/*
 * Holds a live-account flag and a title, both settable after construction; when neither is set,
 * the flag stays false and the title stays null.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// The account type is set through an initializer.
    /// </summary>
    public class OpenAccountTypePrepareParam : IOpenAccountTypePrepareParam
    {
        private bool _isLiveAccount;

        public bool IsLiveAccount { [MethodImpl(MethodImplOptions.NoInlining)] get => _isLiveAccount; [MethodImpl(MethodImplOptions.NoInlining)] set => _isLiveAccount = value; }

        public string Title { get; set; }
    }
}
