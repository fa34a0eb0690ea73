/*
 * Implements IMarketEndpoint for Refit inside an internal static container. The class holds the
 * HttpClient and IRequestBuilder passed to its constructor. The file also defines the
 * PreserveAttribute marker, which is applied to both classes. The attribute stacks keep these
 * types out of code coverage, out of the debugger's user code and out of editor listings.
 */
namespace Refit.Implementation
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [SOLRIRO.FenvaRex.Endpoints.MarketRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static partial class Generated
    {
        [ExcludeFromCodeCoverage]
        [System.Diagnostics.DebuggerNonUserCode]
        [SOLRIRO.FenvaRex.Endpoints.MarketRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        partial class SOLRIROFenvaRexEndpointsMarketIMarketEndpoint : global::SOLRIRO.FenvaRex.Endpoints.Market.IMarketEndpoint
        {
            /// <summary>
            /// Exposes the same HttpClient instance given to the constructor; it is get-only, so it
            /// cannot be replaced after construction.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
            readonly System.Net.Http.HttpClient httpClient;
            readonly IRequestBuilder requestBuilder;

            
            /// <summary>
            /// Refit calls this constructor with the client and request builder; both are stored
            /// here, in the Client property and the requestBuilder field.
            /// </summary>
            public SOLRIROFenvaRexEndpointsMarketIMarketEndpoint(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                this.httpClient = client;
                Client = client;
                this.requestBuilder = requestBuilder;
            }
        }
    }
}

namespace SOLRIRO.FenvaRex.Endpoints.MarketRefitInternalGenerated
{
    using global::System;

    /// <summary>
    /// Sealed and declared without an access modifier, so it is internal to this assembly.
    /// AttributeUsage lets it mark types, members, enums, interfaces, structs and delegates, but
    /// not parameters or assemblies.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    sealed class PreserveAttribute : System.Attribute
    {
        /// <summary>
        /// Plain public flags with no behavior; every use in this file passes no arguments, so both
        /// stay false there.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
