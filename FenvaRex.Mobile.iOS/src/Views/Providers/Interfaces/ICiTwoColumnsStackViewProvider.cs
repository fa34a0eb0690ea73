/*
 * Maps any item to the two-column stack item view that displays it.
 */
using FenvaRex.Common.Abstractions.Models;
using FenvaRex.Mobile.iOS.Controls;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Providers.Interfaces
{
    public interface ICiTwoColumnsStackViewProvider
    {
        CiTwoColumnStackItemViewBase GetViewFor(object item);
    }
}
