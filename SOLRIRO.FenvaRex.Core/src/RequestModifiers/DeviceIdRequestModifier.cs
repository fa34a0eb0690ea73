/*
 * Stamps each outgoing request with the device id fixed at construction, under the
 * Client-MachineName header, and returns the same request object in an already completed task.
 */
using System.Net.Http;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers
{
    public partial class DeviceIdRequestModifier : IHttpRequestModifier
    {
        public const string Header = "Client-MachineName";
        private readonly string _deviceId;

        public DeviceIdRequestModifier(string deviceId)
        {
            _deviceId = deviceId;
        }

        public Task<HttpRequestMessage> ModifyRequest(HttpRequestMessage request)
        {
            request.Headers.Add(Header, _deviceId);
            return Task.FromResult(request);
        }
    }
}
