/*
 * Collects string key/value pairs through chained Add calls and turns them into an MvvmCross
 * bundle for navigation data. The invocation-origin helper stores the enum's name under a fixed
 * execution-context key.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Builders.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Builders
{
    public class BundleBuilder : IBundleBuilder
    {
        /// <summary>
        /// Keys are unique; collected string pairs for navigation data.
        /// </summary>
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// Copies the pairs, so Add calls made after Build leave an earlier bundle unchanged.
        /// </summary>
        public IMvxBundle Build() => new MvxBundle(new Dictionary<string, string>(_values));

        public IBundleBuilder Add(KeyValuePair<string, string> entry) => Add(entry.Key, entry.Value);

        public IBundleBuilder Add(string key, string value)
        {
            // A repeated key overwrites: Add("a","1") then Add("a","2") keeps "2".
            _values[key] = value;
            return this;
        }

        public IBundleBuilder AddInvocationOrigin(InvocationOrigin invocationOrigin) =>
            Add(ExecutionContextKeys.InvocationOrigin, invocationOrigin.ToString());
    }
}
