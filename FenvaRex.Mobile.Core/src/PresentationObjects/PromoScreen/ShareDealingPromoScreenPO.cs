/*
 * Builds the share-dealing promo screen from two content sections: share dealing first, then the
 * shares ISA section, and finally a read-more button tagged to the ISA section. The page title and
 * bottom label are looked up from localization on every read.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.GetShareDealingAccount;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class ShareDealingPromoScreenPO : IPromoScreenPO
{
    public ShareDealingPromoScreenPO(PromoSection shareDealingPromoSection,
        PromoSection isaPromoSection,
        IMvxAsyncCommand readMoreNavigateCommand,
        IMvxAsyncCommand bottomActionCommand)
    {
        var shareDealingPoItems = BuildPoPromoItems(shareDealingPromoSection, PromoScreenSection.ShareDealing);

        var isaPoItems = BuildPoPromoItems(isaPromoSection, PromoScreenSection.SharesIsa);

        var readMoreButton = new ReadMorePO(PromoScreenSection.SharesIsa,
            LocalizationProviderLocator.LocalizationProvider[nameof(Localization.AppResources.ReadMore)],
            readMoreNavigateCommand, "");

        // Order matters for display; for example, sections with 3 and 2 bullets give 5 + 4 + 1 =
        // 10 items.
        var allItems = shareDealingPoItems.Concat(isaPoItems)
            .Append(readMoreButton);

        // ToList makes the list once, so Items stays the same list across reads.
        Items = allItems.ToList();
        BottomCommand = bottomActionCommand;
    }

    public string PageTitle => LocalizationProviderLocator.LocalizationProvider[nameof(Localization.AppResources.GetShareDealingAccount)];
    public IList<IPOBase> Items { get; }
    public IMvxAsyncCommand BottomCommand { get; }
    public string BottomName => LocalizationProviderLocator.LocalizationProvider[nameof(Localization.AppResources.StartInvesting)];
    public ButtonStyle ActionButtonStyle => ButtonStyle.FilledRoundedCornerDisabledWhileSelected;

    /// <summary>
    /// Each section becomes a header, then one bullet item per bullet, then a footer item, so a
    /// section always contributes its bullet count plus two. The section and its Header must be
    /// non-null, or the property access throws.
    /// </summary>
    private IEnumerable<IPOBase> BuildPoPromoItems(PromoSection promoSection,
        PromoScreenSection sectionType)
    {
        var items = new List<IPOBase>();
        var header = new SectionHeaderPO(
            sectionType,
            promoSection.Header.Title,
            promoSection.Header.Subtitle,
            promoSection.Header.HeaderDescription);

            var bulletItems = promoSection.BulletItems.Select(
                bulletItem => new BulletItemPO(sectionType, bulletItem, null));
            var lastItem = new LastItemPO(promoSection.Footer);
            items.Add(header);
            // AddRange enumerates the lazy Select right away, so the bullet items are created here
            // and only once.
            items.AddRange(bulletItems);
            items.Add(lastItem);
        
        return items;
    }
}
