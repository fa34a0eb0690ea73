/*
 * Web link whose Url is the fixed string given at construction; the title is kept by WebLinkBase.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.WebLinks
{
    public class SimpleLink: WebLinkBase
    {
        private readonly string _url;

        public SimpleLink(string title, string url) : base(title)
        {
            _url = url;
        }

        public override string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _url; }
        }
    }
}
