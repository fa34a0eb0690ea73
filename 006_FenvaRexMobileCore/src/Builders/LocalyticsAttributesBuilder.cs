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
    }
}
