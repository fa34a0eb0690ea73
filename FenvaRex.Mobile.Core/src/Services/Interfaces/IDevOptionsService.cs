/*
 * Holds the developer options on offer and whether they are visible; MainOptionChanged carries no
 * data, while DevOptionsVisibilityChanged carries a bool.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IDevOptionsService
    {
        event EventHandler MainOptionChanged;
        event EventHandler<bool> DevOptionsVisibilityChanged;
        
        IReadOnlyList<IDevOption> AvailableOptions { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// Settable, unlike AvailableOptions, which callers only read as a read-only list.
        /// </summary>
        bool DevOptionsVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
