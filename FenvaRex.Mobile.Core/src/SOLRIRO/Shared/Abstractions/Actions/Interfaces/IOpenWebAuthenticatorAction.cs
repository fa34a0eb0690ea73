using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Actions.Interfaces
{
    /// <summary>
    /// Runs a web sign-in and returns the properties of its callback.
    /// </summary>
    public interface IOpenWebAuthenticatorAction : IGuardedResultAction<Uri, IReadOnlyDictionary<string, string>>
    {
    }
}
