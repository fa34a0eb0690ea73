/*
 * Immutable disclaimer row tying a text to a promo screen section. Both values are fixed at
 * construction.
 */
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class DisclaimerItemPO : POBase
{
    public DisclaimerItemPO(
        PromoScreenSection sectionType,
        string text) : base()
    {
        SectionType = sectionType;
        Text = text;
    }

    public PromoScreenSection SectionType { get; }

    public string Text { get; }
}
