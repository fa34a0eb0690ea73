/*
 * Presentation contract for a phone number field bound to a chosen country. It exposes the entered
 * number, its login form, validity and error-display flags, focus and a clear command, and raises
 * PhoneNumberChanged.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;

public interface IPhoneNumberPO : IPOBase
{
    event EventHandler PhoneNumberChanged;

    ICountryInfoPO CountryInfoPO { get; set; }
    string PhoneNumber { get; set; }
    string LoginPhoneNumber { get; }
    bool ValidPhoneNumber { get; }
    bool ShowErrorMessage { get; }
    bool Focused { get; set; }
    bool CanClearPhoneNumber { get; }

    MvxCommand ClearCommand { get; }
}
