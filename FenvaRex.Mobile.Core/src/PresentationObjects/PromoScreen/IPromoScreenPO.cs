/*
 * Describes a promo screen: a page title, a list of presentation items, and one bottom action
 * button with its name and style.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Collections.Generic;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;

public interface IPromoScreenPO
{
    string PageTitle { get;}
    IList<IPOBase> Items { get; }
    IMvxAsyncCommand BottomCommand { get; }
    string BottomName { get; }
    ButtonStyle ActionButtonStyle { get; }
}
