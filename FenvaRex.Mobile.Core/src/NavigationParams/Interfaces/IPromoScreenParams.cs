/*
 * Carries two promo sections for the promo screen, one for share dealing and one for Isa, both
 * read-only.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Models.GetShareDealingAccount;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IPromoScreenParams
    {
        PromoSection ShareDealingPromoSection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        PromoSection IsaPromoSection { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
