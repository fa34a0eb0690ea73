/*
 * Implements INewsEndpoint for Refit by building each HTTP call at runtime. The constructor stores
 * an HttpClient and an IRequestBuilder. Each method packs its arguments into an object array in
 * declared order and asks the builder for the request function that matches the method name and
 * parameter types. It then runs that function with the client and casts the result to the task
 * type the interface declares. Every method appears twice, once public and once as an explicit
 * interface implementation, and both copies build the request the same way.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using Refit;
using SOLRIRO.FenvaRex.Endpoints;
using SOLRIRO.FenvaRex.Endpoints.NewsRefitInternalGenerated;



#pragma warning disable
namespace Refit.Implementation
{
    /// <summary>
    /// Container for the generated implementation; its attributes keep it out of code coverage,
    /// debugger stepping and editor listings.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [Preserve]
    [Obfuscation(Exclude=true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Generated
    {
        /// <summary>
        /// Calls made through an INewsEndpoint reference bind to the explicit implementations
        /// below, because C# picks them over public methods with the same signature.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class SOLRIROFenvaRexEndpointsNewsINewsEndpoint : global::SOLRIRO.FenvaRex.Endpoints.News.INewsEndpoint
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Refit builder that turns a method name and its parameter types into a function that
            /// sends the request.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            
            /// <summary>
            /// Both dependencies are stored as given with no null checks, so a null builder fails
            /// only at the first method call.
            /// </summary>
            public SOLRIROFenvaRexEndpointsNewsINewsEndpoint(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO> GetHeadlines(string region, int cultureId, int maxResults, CancellationToken ct)
            {
                // The order must match the interface parameters, since the builder maps array
                // positions to parameters; the token goes along so the request can be cancelled.
                var arguments = new object[] { region, cultureId, maxResults, ct };
                // The Type array selects the method by signature, and the returned function runs
                // with Client and the arguments; its object result is cast to the declared task
                // type.
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetHeadlines", new Type[] { typeof(string), typeof(int), typeof(int), typeof(CancellationToken) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.StoryResponseDTO> GetStory(int storyId, CancellationToken ct)
            {
                // Same packing as GetHeadlines, holding only storyId and the token.
                var arguments = new object[] { storyId, ct };
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.StoryResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetStory", new Type[] { typeof(int), typeof(CancellationToken) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO> GetMarketReportHeadlines(int marketId, int cultureId, int maxResults, CancellationToken ct)
            {
                // Mirrors GetHeadlines, but the first argument is an int marketId, so the Type
                // array below lists int first.
                var arguments = new object[] { marketId, cultureId, maxResults, ct };
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetMarketReportHeadlines", new Type[] { typeof(int), typeof(int), typeof(int), typeof(CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Explicit implementation used through the interface; it builds the same request as
            /// the public GetHeadlines above.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.News.INewsEndpoint.GetHeadlines(string region, int cultureId, int maxResults, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { region, cultureId, maxResults, ct };
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetHeadlines", new Type[] { typeof(string), typeof(int), typeof(int), typeof(CancellationToken) })(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.StoryResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.News.INewsEndpoint.GetStory(int storyId, global::System.Threading.CancellationToken ct)
            {
                // Explicit counterpart of GetStory, with the same arguments and signature lookup.
                var arguments = new object[] { storyId, ct };
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.StoryResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetStory", new Type[] { typeof(int), typeof(CancellationToken) })(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.News.INewsEndpoint.GetMarketReportHeadlines(int marketId, int cultureId, int maxResults, global::System.Threading.CancellationToken ct)
            {
                // Explicit counterpart of GetMarketReportHeadlines; maxResults arrives already
                // filled, with 25 when the caller leaves out the interface default.
                var arguments = new object[] { marketId, cultureId, maxResults, ct };
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.News.DTO.Response.HeadlinesResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetMarketReportHeadlines", new Type[] { typeof(int), typeof(int), typeof(int), typeof(CancellationToken) })(Client, arguments);
            }
        }
        
    }
}
#pragma warning restore
