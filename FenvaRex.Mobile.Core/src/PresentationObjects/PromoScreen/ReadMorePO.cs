/*
 * Immutable read-more row holding a promo section, text, an async command and an icon path. The
 * icon path defaults to an empty string, and the command is stored as given.
 */
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class ReadMorePO : POBase
{
    public ReadMorePO(PromoScreenSection sectionType, string text, IMvxAsyncCommand actionCommand, string iconPath = "") : base()
    {
        SectionType = sectionType;
        Text = text;
        ActionCommand = actionCommand;
        IconPath = iconPath;
    }

    public PromoScreenSection SectionType { get; }
    public string Text { get; }
    public string IconPath { get; }
    public IMvxAsyncCommand ActionCommand { get; }
}
