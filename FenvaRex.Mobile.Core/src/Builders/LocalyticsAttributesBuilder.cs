/*
 * Gathers analytics attributes under fixed names through chainable Add methods and hands them out
 * from Build as a read-only copy. Typed helpers turn enums and bools into text with ToString. The
 * two-argument source helper can fall back to the event source service when no source is passed.
 * Every helper goes through Add, so the rules for empty names and null values apply everywhere.
 */
using System.Collections.ObjectModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.Localytics;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Builders.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;

namespace FenvaRex.Mobile.Core.Builders
{
    /// <summary>
    /// Collects analytics attributes as string pairs; also keeps the event source service it is
    /// built with.
    /// </summary>
    public class LocalyticsAttributesBuilder : ILocalyticsAttributesBuilder
    {
        private readonly ILocalyticsEventSourceService _eventSourceService;
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();


        public LocalyticsAttributesBuilder(ILocalyticsEventSourceService eventSourceService)
        {
            _eventSourceService = eventSourceService;
        }

        public ILocalyticsAttributesBuilder Add(string attributeName, string attributeValue)
        {
            // A null or empty name is dropped silently, and the builder is still returned so the
            // chain goes on.
            if (!string.IsNullOrEmpty(attributeName))
            {
                // A null value becomes an empty string, and a repeated name overwrites the earlier
                // value.
                _attributes[attributeName] = attributeValue ?? string.Empty;
            }

            return this;
        }

        public ILocalyticsAttributesBuilder AddSource(string source) => Add(AttributeNames.Source, source);

        /// <summary>
        /// "source-eventName"; when no source is given, the one detected from the navigation
        /// history for the event is used.
        /// </summary>
        public ILocalyticsAttributesBuilder AddSource(string source, string eventName)
        {
            // A null source and an empty source both trigger the lookup.
            if (string.IsNullOrEmpty(source))
            {
                source = _eventSourceService.GetEventSource(eventName);
            }

            // With source "menu" and event "trade", the stored value is "menu-trade". With no
            // event name only the source is stored, and a null source then becomes empty in Add. A
            // missing source with event "trade" gives "-trade".
            return Add(AttributeNames.Source, string.IsNullOrEmpty(eventName) ? source : $"{source}-{eventName}");
        }

        public ILocalyticsAttributesBuilder AddAction(string action) => Add(AttributeNames.Action, action);

        public ILocalyticsAttributesBuilder AddDirection(Direction direction) => Add(AttributeNames.Direction, direction.ToString());

        public ILocalyticsAttributesBuilder AddAssetClass(string assetClass) => Add(AttributeNames.AssetClass, assetClass);

        public ILocalyticsAttributesBuilder AddMarketName(string marketName) => Add(AttributeNames.MarketName, marketName);

        /// <summary>
        /// bool.ToString stores "True" or "False", capitalised.
        /// </summary>
        public ILocalyticsAttributesBuilder AddStopLossSet(bool stopLossSet) => Add(AttributeNames.StopLossSet, stopLossSet.ToString());

        public ILocalyticsAttributesBuilder AddTakeProfitSet(bool takeProfitSet) => Add(AttributeNames.TakeProfitSet, takeProfitSet.ToString());

        public ILocalyticsAttributesBuilder AddRealisedProfitAndLoss(RealisedProfitAndLossType realisedProfitAndLoss) =>
            Add(AttributeNames.RealisedProfitAndLoss, realisedProfitAndLoss.ToString());

        /// <summary>
        /// A read-only copy: later Add calls do not change what was built.
        /// </summary>
        public ReadOnlyDictionary<string, string> Build() =>
            new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(_attributes));

        /// <summary>
        /// These strings are the keys in every built dictionary, so changing one renames that
        /// attribute for all callers.
        /// </summary>
        private static class AttributeNames
        {
            public const string Source = "source";
            public const string Action = "action";
            public const string Direction = "direction";
            public const string AssetClass = "assetClass";
            public const string MarketName = "marketName";
            public const string StopLossSet = "stopLossSet";
            public const string TakeProfitSet = "takeProfitSet";
            public const string RealisedProfitAndLoss = "realisedProfitAndLoss";
        }
    }
}
