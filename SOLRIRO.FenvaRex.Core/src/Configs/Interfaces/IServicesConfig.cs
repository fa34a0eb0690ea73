using System;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;

namespace SOLRIRO.FenvaRex.Core.Configs.Interfaces
{
    public interface IServicesConfig
    {
        /// <summary>
        /// The service interface this configuration is for; null stands for the default.
        /// </summary>
        Type Interface { get; }

        IHttpRequestModifier[] HttpRequestModifiers { get; }
    }
}
