/*
 * Sets user-level values for Google Analytics; all four calls are void and synchronous.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    public interface IGoogleAnalyticsWrapper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCustomerUserId(string customerUserId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCustomUserIdUserProperty(string customUserId);

        /// <summary>
        /// Unlike the user id setters, this takes no argument, so the client id must come from the
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCustomClientIdUserProperty();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetBrandParameter();
    }
}
