/*
 * Exposes a map from string keys to handlers that take a string, one for each JavaScript event the
 * market information tab reacts to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    public interface IMarketInformationTabPO
    {
        IDictionary<string, Action<string>> JavaScriptEventHandlers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
