/*
 * Declares a menu item with an icon path, an async action command, an optional current value, a
 * bold flag, a badge and a tag.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;

using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

public interface IMenuItemPO : IMenuItemPOBase
{
    string MainIconPath { get; }

    IMvxAsyncCommand ActionCommand { get; }

    string? CurrentValue { get; set; }

    bool IsBold { get; set; }

    IBadgePO? BadgePO { get; set; }

    string? Tag { get; set; }

    /// <summary>
    /// The new keyword hides the base read-only Text with a nullable, settable one.
    /// </summary>
    new string? Text { get; set; }
    void RefreshCurrentValue();
}
