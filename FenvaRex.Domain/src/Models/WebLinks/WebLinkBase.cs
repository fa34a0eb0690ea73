/*
 * Base for titled web links. It stores the title, leaves Url to subclasses and reports by default
 * that a URL can be created. It also offers a helper that joins name-value pairs into a query
 * string: each key and value is escaped, and a null value becomes empty, so key "a b" with a null
 * value gives "a%20b=".
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.WebLinks.Interfaces;

namespace FenvaRex.Domain.Models.WebLinks
{
    public abstract class WebLinkBase: IWebLink
    {
        private readonly string _title;
        private readonly bool _isSeparator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WebLinkBase(string title)
        {
            _title = title;
        }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _title; }
        }
        public abstract string Url { get; }

        /// <summary>
        /// The parameters as a URL-encoded query string, without the leading '?'.
        /// </summary>
        protected static string ToStringQueryParameters(System.Collections.Specialized.NameValueCollection queryParameters) =>
            string.Join("&", queryParameters.AllKeys.Select(key => Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(queryParameters[key] ?? string.Empty)));
        /// <summary>
        /// Virtual so a subclass can report that its URL cannot be built yet; this base always
        /// returns true.
        /// </summary>
        public virtual bool CanCreateUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
    }
}
