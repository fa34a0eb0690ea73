using System;
using Refit;

namespace FenvaRex.Mobile.Core.Bootstrap
{
    public static class ExceptionContentExtensions
    {
        /// <summary>
        /// Whether the server's answer (an API failure's body, else the message) carries the text.
        /// </summary>
        public static bool Carries(this Exception exception, string text) =>
            ((exception as ApiException)?.Content ?? exception?.Message ?? string.Empty).Contains(text, StringComparison.Ordinal);
    }
}
