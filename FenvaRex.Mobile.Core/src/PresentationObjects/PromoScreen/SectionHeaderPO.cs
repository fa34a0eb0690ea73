/*
 * Immutable header for a promo screen section. Title, subtitle and description default to empty
 * strings rather than null.
 */
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class SectionHeaderPO : POBase
{
    public SectionHeaderPO(PromoScreenSection sectionType, string title = "", string subtitle = "", string description = "") : base()
    {
        Title = title;
        Subtitle = subtitle;
        Description = description;
        SectionType = sectionType;
    }

    public string Title { get; }
    public string Subtitle { get; }
    public string Description { get; }
    public PromoScreenSection SectionType { get; }
}
