using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The patch initializer resolved at start; it has nothing to patch in this build.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class PatchInitializer : IPatchInitializer
    {
    }
}
