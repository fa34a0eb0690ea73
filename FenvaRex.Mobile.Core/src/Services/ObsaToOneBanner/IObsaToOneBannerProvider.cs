/*
 * Builds the menu banner, wired to an async click callback and a close callback, and separately
 * the matching promo screen.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

namespace FenvaRex.Mobile.Core.Services.ObsaToOneBanner;

public interface IObsaToOneBannerProvider
{
    Task<MenuObsaToOneBannerPO> GetBannerPO(Func<Task> onClick, Action onClose);
    ObsaToOnePromoScreenPO GetPromoScreenPO();
}
