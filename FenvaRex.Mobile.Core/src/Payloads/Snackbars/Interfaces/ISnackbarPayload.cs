/*
 * Describes a snackbar: its identity, style, icon and message, optional button text, expiry and
 * dismissal behaviour. It also holds async commands for a tap, for expiry and for the action and
 * dismiss buttons.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

using MvvmCross.Commands;

using System;

namespace FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;

public interface ISnackbarPayload
{
    Guid Id { get; }

    string Key { get; }

    // Style
    SnackbarStyle SnackbarStyle { get; }

    // Content
    string Icon { get; }

    string Message { get; }

    // Buttons
    string? ButtonText { get; }

    // Behaviours
    TimeSpan? ExpiresIn { get; }

    /// <summary>
    /// These three behaviour flags have setters, so they can change after the payload is built.
    /// </summary>
    bool IsExpired { get; set; }

    bool DismissOnAnyTouch { get; set; }

    bool CancelsOtherSnackbars { get; set; }

    // Commanding
    IMvxAsyncCommand SnackbarTappedCommand { get; }

    IMvxAsyncCommand SnackbarExpiredCommand { get; }

    IMvxAsyncCommand ActionButtonTappedCommand { get; }

    IMvxAsyncCommand DismissButtonTappedCommand { get; }
}
