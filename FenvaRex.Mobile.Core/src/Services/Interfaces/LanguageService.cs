using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The language service resolved at start; nothing asks it anything yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class LanguageService : ILanguageService
    {
    }
}
