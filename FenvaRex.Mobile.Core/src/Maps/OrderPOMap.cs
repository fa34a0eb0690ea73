/*
 * Registers two Mapster configurations from IOrder, one to the concrete OrderPO and one to the
 * IOrderPO interface, and both build the row through the same constructor call with the injected
 * factories. The user's roles are fetched from the repository inside each lambda, so they are read
 * each time an order is mapped rather than once at registration.
 */
using SOLRIRO.Common;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps domain orders to OrderPO rows.
    /// </summary>
    public class OrderPOMap : IMap
    {
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IOrderDetailsFormattedTextFactory _orderDetailsFormattedTextFactory;
        private readonly IUserRepository _userRepository;

        public OrderPOMap(IFormattedTextFactory formattedTextFactory, IOrderDetailsFormattedTextFactory orderDetailsFormattedTextFactory, IUserRepository userRepository)
        {
            _formattedTextFactory = formattedTextFactory;
            _orderDetailsFormattedTextFactory = orderDetailsFormattedTextFactory;
            _userRepository = userRepository;
        }

        public void Register()
        {
            // OrderPO takes the order and its factories in its constructor, which also sets the
            // direction, quantity and trigger price from the order.
            TypeAdapterConfig<Domain.Models.Interfaces.IOrder, OrderPO>
                .NewConfig()
                .MapWith(source => new OrderPO(source, _formattedTextFactory, _orderDetailsFormattedTextFactory, _userRepository.GetUser().Roles));
            // Mapster keys configurations on the exact source and destination pair, so adapting to
            // IOrderPO needs this second entry to reach the same constructor.
            TypeAdapterConfig<Domain.Models.Interfaces.IOrder, IOrderPO>
                .NewConfig()
                .MapWith(source => new OrderPO(source, _formattedTextFactory, _orderDetailsFormattedTextFactory, _userRepository.GetUser().Roles));
        }
    }
}
