/*
 * Promo screen model whose title, items, bottom button label and command all come from the caller.
 * The items list is kept by reference, and only the action button style is fixed by this type.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public class ObsaToOnePromoScreenPO : IPromoScreenPO
{
    public ObsaToOnePromoScreenPO(string pageTitle,
        IList<IPOBase> items,
        string bottomName,
        IMvxAsyncCommand bottomCommand)
    {
        PageTitle = pageTitle;
        Items = items;
        BottomName = bottomName;
        BottomCommand = bottomCommand;
    }
    public string PageTitle { get; }
    public IList<IPOBase> Items { get; }
    public string BottomName { get; }
    public IMvxAsyncCommand BottomCommand { get; }
    public ButtonStyle ActionButtonStyle => ButtonStyle.OutlinedRoundedCornersWithBorder;
}
