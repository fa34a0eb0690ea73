/*
 * Wraps an InactivityTimeout model as a selectable row with a display name and a settable
 * IsSelected flag.
 */
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.InactivityTimeouts
{
    public interface IInactivityTimeoutPO : IPOBase
    {
        InactivityTimeout InactivityTimeout { get; }

        bool IsSelected { get; set; }

        string Name { get; }
    }
}
