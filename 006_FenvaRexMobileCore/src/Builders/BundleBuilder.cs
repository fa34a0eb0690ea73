using System.Collections.Generic;
using FenvaRex.Mobile.Core.Builders.Interfaces;

namespace FenvaRex.Mobile.Core.Builders
{
    public class BundleBuilder : IBundleBuilder
    {
        /// <summary>
        /// Keys are unique; collected string pairs for navigation data.
        /// </summary>
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
    }
}
