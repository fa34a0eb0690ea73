/*
 * Turns calls on two trading endpoint interfaces into HTTP requests through Refit. Each class
 * keeps the HttpClient and IRequestBuilder it was constructed with and holds no other state. Each
 * method puts its parameters into an object array in declared order and asks the builder for the
 * request function registered under the method's name and parameter types. It then runs that
 * function with the client and the array and casts the returned object to the method's Task type.
 * Every interface method appears twice, as a public member and as an explicit interface member
 * with the same body, and the warning suppression opened here lasts until the restore after the
 * namespace closes.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Net.Http;
    using System.Collections.Generic;

    /// <summary>
    /// Static holder with no instances whose only job is to nest the two endpoint classes. The
    /// attributes keep it out of coverage figures, make the debugger step over it and hide it from
    /// editor completion lists.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrdersRefitInternalGenerated.Preserve]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    static class Generated
    {
        /// <summary>
        /// Implements the interface that has only the SimulateTrade call. An instance is ready to
        /// use as soon as it is constructed: no setup step or call order is needed, and its only
        /// state is the two constructor values.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrdersRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        class SOLRIROFenvaRexEndpointsTradesAndOrdersISimulateTradesAndOrdersEndpoint : global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ISimulateTradesAndOrdersEndpoint
        {
            /// <summary>
            /// Maps an interface method's name and parameter types to a function that sends the
            /// request. It is readonly, so it stays fixed for the instance's lifetime and is shared
            /// by every call on it.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Passed into every request function together with the argument array, so every call
            /// this instance makes uses whatever configuration this client carries.
            /// </summary>
            public HttpClient Client { get; }

            /// <summary>
            /// Both values are stored as given and neither is checked. A null builder therefore
            /// shows up only when a method first runs, as a NullReferenceException from the builder
            /// call.
            /// </summary>
            public SOLRIROFenvaRexEndpointsTradesAndOrdersISimulateTradesAndOrdersEndpoint(HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Public form of SimulateTrade. The DTO and the token are handed on untouched inside
            /// the argument array, and this body never reads or checks the DTO, so a null DTO
            /// reaches the builder's function as a null element.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiSimulateTradeOrderResponseDTO> SimulateTrade(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO newTradeOrderRequestDTO, global::System.Threading.CancellationToken ct)
            {
                // The order here must match the parameter order of the interface method and the
                // type list on the next line: index 0 is the request DTO and index 1 is the boxed
                // CancellationToken.
                var arguments = new object[] { newTradeOrderRequestDTO, ct };
                // The builder resolves the name "SimulateTrade" together with the type list
                // {NewTradeOrderRequestDTO, CancellationToken}. The delegate it returns is invoked
                // at once with Client and the arguments, and its object result is cast to
                // Task<ApiSimulateTradeOrderResponseDTO>; a result of any other type would make
                // the cast throw InvalidCastException.
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiSimulateTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("SimulateTrade", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <summary>
            /// Explicit interface member with the same body as the public method above, and calls
            /// made through an ISimulateTradesAndOrdersEndpoint reference land here. A change to
            /// one body must be copied to the other, or the two call paths will send different
            /// requests.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiSimulateTradeOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ISimulateTradesAndOrdersEndpoint.SimulateTrade(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO newTradeOrderRequestDTO, global::System.Threading.CancellationToken ct)
            {
                // A new array is built on each call, so concurrent calls on one instance never
                // share argument storage.
                var arguments = new object[] { newTradeOrderRequestDTO, ct };
                // Uses the same name and type key as the public method, so both call paths resolve
                // to the same request function.
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiSimulateTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("SimulateTrade", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
        }
        
        /// <summary>
        /// Implements the main trading interface: fifteen calls, each written twice, once as a
        /// public member and once as an explicit interface member. Each member follows the same
        /// three steps as SimulateTrade: fill the array, resolve by name and types, then invoke and
        /// cast.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrdersRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        class SOLRIROFenvaRexEndpointsTradesAndOrdersITradesAndOrdersEndpoint : global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint
        {
            /// <summary>
            /// Has the same role as the simulate class's builder field. This class keeps its own
            /// reference, so each endpoint class can be built with whatever builder its creator
            /// supplies.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// The single client used by all fifteen calls; each request function receives it as
            /// its first argument.
            /// </summary>
            public HttpClient Client { get; }

            /// <summary>
            /// As in the simulate class, nothing is checked here. Calls can come in any order
            /// because the only state is these two fields, and no call writes to them.
            /// </summary>
            public SOLRIROFenvaRexEndpointsTradesAndOrdersITradesAndOrdersEndpoint(HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The whole request travels as one DTO object at index 0, so adding inputs means
            /// changing the DTO and not this signature.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListActiveOrdersResponseDTO> ListActiveOrders(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.ListActiveOrdersRequestDTO listActiveOrdersRequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { listActiveOrdersRequestDTO, ct };
                // The key is "ListActiveOrders" with {ListActiveOrdersRequestDTO,
                // CancellationToken}, and the object result is cast to
                // Task<ListActiveOrdersResponseDTO>.
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListActiveOrdersResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListActiveOrders", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.ListActiveOrdersRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }


            /// <summary>
            /// Takes a bare int and not a DTO. For clientAccountId 42 the array is {42, ct} and the
            /// type list is {int, CancellationToken}, so the builder finds a boxed int at index 0.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListOpenPositionsResponseDTO> ListOpenPositions(int clientAccountId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListOpenPositionsResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListOpenPositions", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }

            /// <summary>
            /// Both ids are ints, so the type list {int, int, CancellationToken} cannot tell them
            /// apart; only their position in the array decides which value is which.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.GetOrderResponseDTO> GetOrder(int orderId, int clientAccountId, global::System.Threading.CancellationToken ct)
            {
                // For GetOrder(7, 42, ct) the array is {7, 42, ct}, read as orderId 7 and
                // clientAccountId 42. Swapping the two here would still match the type list and
                // would send the ids swapped without any error.
                var arguments = new object[] { orderId, clientAccountId, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.GetOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetOrder", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// First of two PlaceOrder overloads. Both pass the name "PlaceOrder", so only the type
            /// list separates this OrderV2RequestDTO version from the NewStopLimitOrderRequestDTO
            /// version further down.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPlaceOrderResponseDTO> PlaceOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.OrderV2RequestDTO orderV2Request, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { orderV2Request, ct };
                // The type list {OrderV2RequestDTO, CancellationToken} selects this overload, and
                // the result is cast to Task<ApiPlaceOrderResponseDTO>. If the list selected the
                // other overload instead, its result would be a Task<ApiTradeOrderResponseDTO> and
                // this cast would throw InvalidCastException.
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPlaceOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("PlaceOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.OrderV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }

            /// <summary>
            /// Returns a Task of List&lt;ApiOrderV2DTO&gt; and not a response wrapper, so the cast
            /// below must name exactly the same list type.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderV2DTO>> GetOrdersV2(int clientAccountId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetOrdersV2", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Also returns a plain list, but its inputs come in one GetPositionsV2RequestDTO,
            /// unlike GetOrdersV2, which takes an account id.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPositionV2DTO>> GetPositionsV2(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetPositionsV2RequestDTO getPositionsV2RequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { getPositionsV2RequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPositionV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetPositionsV2", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetPositionsV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }

            /// <summary>
            /// Both parameters are ints, so their order in the array fixes their meaning:
            /// ListTradeHistory(3, 50, ct) gives {3, 50, ct}, read as tradingAccountId 3 and
            /// maxResults 50.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListTradeHistoryResponseDTO> ListTradeHistory(int tradingAccountId, int maxResults, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { tradingAccountId, maxResults, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListTradeHistoryResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListTradeHistory", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Returns a Task of List&lt;ApiTradeHistoryV2DTO&gt;. The DTO at index 0 carries every
            /// input, so the array has exactly two elements.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeHistoryV2DTO>> GetTradeHistoryV2(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetTradeHistoryV2RequestDTO getTradeHistoryV2RequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { getTradeHistoryV2RequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeHistoryV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetTradeHistoryV2", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetTradeHistoryV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Has the same int, int, CancellationToken shape as ListTradeHistory, so only the name
            /// string tells the two apart. Copying one body into the other without changing that
            /// string would send the other request.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListStopLimitOrdersHistoryResponseDTO> ListStopLimitOrdersHistory(int tradingAccountId, int maxResults, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { tradingAccountId, maxResults, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListStopLimitOrdersHistoryResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListStopLimitOrdersHistory", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Returns a Task of List&lt;ApiOrderHistoryV2DTO&gt;, with the request DTO at index 0
            /// and the token at index 1, in line with the other V2 history call.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderHistoryV2DTO>> GetOrderHistoryV2(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetOrderHistoryV2RequestDTO getOrderHistoryV2RequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { getOrderHistoryV2RequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderHistoryV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetOrderHistoryV2", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetOrderHistoryV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Takes the same NewTradeOrderRequestDTO type as SimulateTrade in the other class. The
            /// two differ by the name handed to the builder and not by payload type, so the same
            /// DTO instance can be passed to either.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> PlaceTrade(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO newTrade, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { newTrade, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("PlaceTrade", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Five calls share the result type ApiTradeOrderResponseDTO: this one, PlaceTrade, the
            /// stop-limit PlaceOrder, UpdateOrder and CancelOrder. Callers handling that type
            /// cannot tell from it alone which call produced it.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> UpdateTrade(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateTradeOrderRequestDTO updateTrade, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { updateTrade, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("UpdateTrade", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateTradeOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Second PlaceOrder overload. The type list {NewStopLimitOrderRequestDTO,
            /// CancellationToken} is what makes the builder pick this one over the
            /// OrderV2RequestDTO version with the same name.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> PlaceOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewStopLimitOrderRequestDTO newOrder, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { newOrder, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("PlaceOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewStopLimitOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Follows the same pattern as UpdateTrade, but carries an
            /// UpdateStopLimitOrderRequestDTO and is resolved under the name "UpdateOrder".
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> UpdateOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateStopLimitOrderRequestDTO updateOrder, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { updateOrder, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("UpdateOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateStopLimitOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// Cancelling takes a whole CancelOrderRequestDTO and not an id, and it returns the
            /// same Task&lt;ApiTradeOrderResponseDTO&gt; type as placing.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> CancelOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.CancelOrderRequestDTO cancelOrder, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { cancelOrder, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("CancelOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.CancelOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <summary>
            /// The explicit interface members start here. Each one repeats a public body above, and
            /// calls made through an ITradesAndOrdersEndpoint reference land in these, not in the
            /// public ones.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListActiveOrdersResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.ListActiveOrders(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.ListActiveOrdersRequestDTO listActiveOrdersRequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { listActiveOrdersRequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListActiveOrdersResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListActiveOrders", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.ListActiveOrdersRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Uses the same key as the public ListOpenPositions, {int, CancellationToken}, so the
            /// account id is boxed at index 0 on this path too.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListOpenPositionsResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.ListOpenPositions(int clientAccountId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListOpenPositionsResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListOpenPositions", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.GetOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.GetOrder(int orderId, int clientAccountId, global::System.Threading.CancellationToken ct)
            {
                // Must keep orderId before clientAccountId, as the public GetOrder does, or
                // interface callers would get the ids swapped while direct callers would not.
                var arguments = new object[] { orderId, clientAccountId, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.GetOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("GetOrder", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Explicit form of the OrderV2RequestDTO overload; its type list must stay identical
            /// to the public one so that both call paths resolve the same overload.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPlaceOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.PlaceOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.OrderV2RequestDTO orderV2Request, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { orderV2Request, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPlaceOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("PlaceOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.OrderV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Must keep the cast to Task&lt;List&lt;ApiOrderV2DTO&gt;&gt; in step with the public
            /// GetOrdersV2 and with the interface's return type.
            /// </summary>
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderV2DTO>> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.GetOrdersV2(int clientAccountId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetOrdersV2", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Repeats GetPositionsV2 for interface callers, with the DTO at index 0 and the token
            /// at index 1.
            /// </summary>
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPositionV2DTO>> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.GetPositionsV2(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetPositionsV2RequestDTO getPositionsV2RequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { getPositionsV2RequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiPositionV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetPositionsV2", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetPositionsV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// The int order tradingAccountId then maxResults must match the public
            /// ListTradeHistory, because the type list cannot catch a swap.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListTradeHistoryResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.ListTradeHistory(int tradingAccountId, int maxResults, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { tradingAccountId, maxResults, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListTradeHistoryResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListTradeHistory", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Repeats GetTradeHistoryV2; the name string and the type list must match the public
            /// copy exactly.
            /// </summary>
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeHistoryV2DTO>> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.GetTradeHistoryV2(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetTradeHistoryV2RequestDTO getTradeHistoryV2RequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { getTradeHistoryV2RequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeHistoryV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetTradeHistoryV2", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetTradeHistoryV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Shares its type list with ListTradeHistory, so the name "ListStopLimitOrdersHistory"
            /// alone keeps the two requests apart on this path.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListStopLimitOrdersHistoryResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.ListStopLimitOrdersHistory(int tradingAccountId, int maxResults, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { tradingAccountId, maxResults, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ListStopLimitOrdersHistoryResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("ListStopLimitOrdersHistory", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Repeats GetOrderHistoryV2 with the same key and the same list result cast.
            /// </summary>
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderHistoryV2DTO>> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.GetOrderHistoryV2(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetOrderHistoryV2RequestDTO getOrderHistoryV2RequestDTO, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { getOrderHistoryV2RequestDTO, ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOrderHistoryV2DTO>>)requestBuilder.BuildRestResultFuncForMethod("GetOrderHistoryV2", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.GetOrderHistoryV2RequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Explicit PlaceTrade, with the same NewTradeOrderRequestDTO payload and the same
            /// ApiTradeOrderResponseDTO result as the public copy.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.PlaceTrade(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO newTrade, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { newTrade, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("PlaceTrade", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Explicit UpdateTrade; the arguments and the key are unchanged from the public copy.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.UpdateTrade(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateTradeOrderRequestDTO updateTrade, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { updateTrade, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("UpdateTrade", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateTradeOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Explicit form of the stop-limit PlaceOrder overload; its type list alone separates
            /// it from the OrderV2RequestDTO overload at the start of these members.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.PlaceOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewStopLimitOrderRequestDTO newOrder, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { newOrder, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("PlaceOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewStopLimitOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Explicit UpdateOrder, which resolves through {UpdateStopLimitOrderRequestDTO,
            /// CancellationToken}.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.UpdateOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateStopLimitOrderRequestDTO updateOrder, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { updateOrder, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("UpdateOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.UpdateStopLimitOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
            
            /// <summary>
            /// Last explicit member; interface calls to CancelOrder take this path, with the DTO at
            /// index 0 and the token at index 1, as in the public copy.
            /// </summary>
            global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint.CancelOrder(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.CancelOrderRequestDTO cancelOrder, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { cancelOrder, ct };
                return (global::System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiTradeOrderResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("CancelOrder", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.CancelOrderRequestDTO), typeof(global::System.Threading.CancellationToken) })(Client, arguments);    
            }
        }
    }
}
#pragma warning restore
