/*
 * Fluent builder for an action sheet. Its calls add a plain or formatted title, a message, an
 * accessibility id and options, and they set whether the sheet shows as an alert and whether a
 * cancel button appears. Create returns the finished IActionSheet.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public interface IActionSheetBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder AddTitle(string title);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder AddTitle(FormattedText title);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder AddMessage(string message);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder AddAccessibilityIdentifier(string id);
        /// <summary>
        /// Each option is given an index and text, and colorConstant names its colour, defaulting
        /// to defaultActionSheetTitleColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder AddOption(int index, string text, string colorConstant = "defaultActionSheetTitleColor");
        /// <summary>
        /// The params overload accepts any number of prebuilt ActionSheetOption values, including
        /// none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder AddOption(params ActionSheetOption[] options);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder DisplayAsAlert(bool displayAsAlert);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder ShowCancelButton(bool showCancelButton);

        /// <summary>
        /// Shows the cancel button.
        /// </summary>
        IActionSheetBuilder ShowCancelButton() => ShowCancelButton(true);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheetBuilder DisableCancelling();

        [MethodImpl(MethodImplOptions.NoInlining)]
        IActionSheet Create();
    }
}
