using System.Collections.ObjectModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.Localytics;

namespace FenvaRex.Mobile.Core.Builders.Interfaces
{
    /// <summary>
    /// Describes a builder allowing to provide localytics attributes for an event step by step.
    /// </summary>
    public interface ILocalyticsAttributesBuilder
    {
        /// <summary>
        /// Adds an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="attributeValue">Value of the attribute.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder Add(string attributeName, string attributeValue);

        /// <summary>
        /// Adds 'source' attribute (to specify the location of trade action).
        /// </summary>
        /// <param name="source">Source location.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddSource(string source);

        /// <summary>
        /// Adds 'source' attribute (to specify the location of trade action).
        /// The source value would be a concatenated value of both parameters separated by a dash symbol (-).
        /// </summary>
        /// <param name="source">Source location.</param>
        /// <param name="eventName">Name of runtime event.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddSource(string source, string eventName);

        /// <summary>
        /// Adds 'action' attribute (to specify type of the trade action).
        /// </summary>
        /// <param name="action">Type of item.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddAction(string action);

        /// <summary>
        /// Adds 'direction' attribute (to specify the location of trade action).
        /// </summary>
        /// <param name="direction">Buy/sell direction.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddDirection(Direction direction);

        /// <summary>
        /// Adds 'assetClass' attribute (to specify the type of market).
        /// </summary>
        /// <param name="assetClass">Asset class.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddAssetClass(string assetClass);

        /// <summary>
        /// Adds 'markeName' attribute (to specify the name of market).
        /// </summary>
        /// <param name="marketName">Market name.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddMarketName(string marketName);

        /// <summary>
        /// Adds 'stopLossSet' attribute (to specify whether or not (bool) Stop Loss has been set).
        /// </summary>
        /// <param name="stopLossSet">Whether or not Stop Loss has been set.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddStopLossSet(bool stopLossSet);

        /// <summary>
        /// Adds 'takeProfitSet' attribute (to specify whether or not (bool) Take Profit has been set).
        /// </summary>
        /// <param name="takeProfitSet">Whether or not Take Profit has been set.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddTakeProfitSet(bool takeProfitSet);

        /// <summary>
        /// Adds 'realisedProfitAndLoss' attribute.
        /// </summary>
        /// <param name="realisedProfitAndLoss">Type of Realised Profit And Loss.</param>
        /// <returns>The builder itself.</returns>
        ILocalyticsAttributesBuilder AddRealisedProfitAndLoss(RealisedProfitAndLossType realisedProfitAndLoss);

        /// <summary>
        /// Builds the attributes.
        /// </summary>
        /// <returns>The built attributes.</returns>
        ReadOnlyDictionary<string, string> Build();
    }
}
