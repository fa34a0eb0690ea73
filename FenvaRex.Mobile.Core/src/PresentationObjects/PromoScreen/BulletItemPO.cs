/*
 * Immutable bullet row for a promo screen section, holding its text and an optional check-mark
 * tint. The tint stays null when the caller omits it.
 */
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Drawing;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class BulletItemPO : POBase
{
    public BulletItemPO(PromoScreenSection sectionType, string itemText, Color? checkMarkTint = null)
    {
        SectionType = sectionType;
        ItemText = itemText;
        CheckMarkTint = checkMarkTint;
    }

    public PromoScreenSection SectionType { get; }
    public string ItemText { get; }
    public Color? CheckMarkTint { get; }
}
