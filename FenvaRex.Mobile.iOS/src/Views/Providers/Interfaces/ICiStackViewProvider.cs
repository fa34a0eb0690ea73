/*
 * Maps any item to the UIView a stack shows for it.
 */
using FenvaRex.Common.Abstractions.Models;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Providers.Interfaces
{
    public interface ICiStackViewProvider
    {
        UIView GetViewFor(object item);
    }
}
