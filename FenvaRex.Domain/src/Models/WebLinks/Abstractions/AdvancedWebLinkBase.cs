/*
 * Builds link URLs from a base string returned by a delegate and a query taken from a subclass's
 * dictionary. Url calls the generator, copies the dictionary into a NameValueCollection and hands
 * that to the shared encoder. Nothing is cached, so each read calls the generator and the subclass
 * getter again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Web;

namespace FenvaRex.Domain.Models.WebLinks.Abstractions
{
    public abstract class AdvancedWebLinkBase: WebLinkBase
    {
        private readonly Func<string> _linkBaseGenerator;

        protected AdvancedWebLinkBase(string title, Func<string> linkBaseGenerator) : base(title)
        {
            _linkBaseGenerator = linkBaseGenerator;
        }

        /// <summary>
        /// Example: if the generator gives "B" and the dictionary holds name = "a b", the result is
        /// "B?name=a%20b". The '?' is added even when the dictionary is empty, giving "B?".
        /// </summary>
        public override string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {   return _linkBaseGenerator() + '?' + ToStringQueryParameters(QueryParameters);    }
        }
        /// <summary>
        /// Calls the generator too, so checking a link and then reading Url runs it twice. A null
        /// or whitespace base makes the link unusable even when the base class allows it.
        /// </summary>
        public override bool CanCreateUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.CanCreateUrl && !string.IsNullOrWhiteSpace(_linkBaseGenerator()); }
        }

        protected System.Collections.Specialized.NameValueCollection QueryParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An empty parsed collection is used because its ToString URL-encodes the values.
                var result = HttpUtility.ParseQueryString(string.Empty);
                foreach (KeyValuePair<string, string> valuePair in QueryParametersWithValues)
                    result.Add(valuePair.Key, valuePair.Value);

                return result;
            }
        }
        /// <summary>
        /// Read on every Url access, so its values are rebuilt each time.
        /// </summary>
        protected abstract Dictionary<string, string> QueryParametersWithValues { get; }
    }
}
