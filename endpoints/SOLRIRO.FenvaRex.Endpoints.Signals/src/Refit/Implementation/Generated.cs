#pragma warning disable
namespace Refit.Implementation {
    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::SOLRIRO.FenvaRex.Endpoints.SignalsRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated {
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::SOLRIRO.FenvaRex.Endpoints.SignalsRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class SOLRIROFenvaRexEndpointsSignalsISignalsEndpoint : global::SOLRIRO.FenvaRex.Endpoints.Signals.ISignalsEndpoint {
            
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
            readonly global::System.Net.Http.HttpClient httpClient;
            
            /// <summary>
            /// Readonly, so it is set only in the constructor and the same builder is kept for the
            /// life of the instance.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SOLRIROFenvaRexEndpointsSignalsISignalsEndpoint(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder) {
                // Client is a get-only auto-property, so this constructor is the only place it can
                // be assigned.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

        }

    }
}
namespace SOLRIRO.FenvaRex.Endpoints.SignalsRefitInternalGenerated {
    using global::System;

    /// <summary>
    /// Can be placed on types, members, delegates and events, but not on assemblies, parameters or
    /// return values.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Constructor |
        AttributeTargets.Delegate |
        AttributeTargets.Enum |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Struct
    )]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    sealed class PreserveAttribute : Attribute {
        /// <summary>
        /// Both flags are plain public fields that default to false, and nothing shown reads them.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PreserveAttribute() { }
    }
}
#pragma warning restore
