/*
 * Registers with Mapster's global configuration how a stop or limit order history record becomes
 * the closed-order presentation object. The conversion is one constructor call inside a MapWith
 * lambda. The injected services are therefore called each time a record is adapted, not when
 * Register runs. Register must run before any IStopLimitOrderHistory is adapted to IClosedOrderPO.
 * NewConfig drops any earlier settings for that type pair, so a later call replaces this mapping.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    public class ClosedOrderPOMap : IMap
    {
        /// <summary>
        /// Used at mapping time for the original quantity only.
        /// </summary>
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        /// <summary>
        /// Formats both the price and the fill level; it receives the market and knockout level
        /// with each value.
        /// </summary>
        readonly ITransactionService _transactionService;
        readonly IFormattedTextFactory _formattedTextFactory;

        public ClosedOrderPOMap(
            IFormattedDecimalFactory formattedDecimalFactory,
            ITransactionService transactionService,
            IFormattedTextFactory formattedTextFactory)
        {
            // Stored for the lambda in Register, which reads them only when a record is mapped.
            _formattedDecimalFactory = formattedDecimalFactory;
            _transactionService = transactionService;
            _formattedTextFactory = formattedTextFactory;
        }

        /// <summary>
        /// The source's Market is dereferenced twice for its Name, so a record without a market
        /// makes the mapping throw a NullReferenceException.
        /// </summary>
        public void Register()
        {
            // ClosedOrderPO takes the history record's fields in its constructor; the quantity is a
            // plain formatted decimal and the price and fill level are formatted to the market's
            // precision (a knockout order's at its knockout level).
            TypeAdapterConfig<IStopLimitOrderHistory, IClosedOrderPO>
                .NewConfig()
                .MapWith(source => new ClosedOrderPO(source.OrderId, source.Market.Name, source.UnderlyingAccountType, source.Applicability,
                    source.OrderStatus, source.OrderType, source.OrderDirection, source.CreatedDateTimeUtc,
                    _formattedDecimalFactory.Create(source.OriginalQuantity, null, true), _transactionService.GetFormattedPrice(source.Price, source.Market, source.KnockoutLevel),
                    source.KnockoutLevel, source.Quantity, _transactionService.GetFormattedPrice(source.FillLevel, source.Market, source.KnockoutLevel),
                    new FormattedText(source.Market.Name, LabelStyle.Default), source.IsDMAOrder, source.DMAOrderStatus));
        }
    }
}
