using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Anotar.NLog;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Plugins
{
	public class DomainAuthenticationPlugin : IDomainAuthenticationPlugin
	{
		private readonly IFenvaRexService _fenvaRexService;

		private readonly IStreamingClientsHolder _streamingClientsHolder;

		private readonly IPriceChangesSubscriptionManager _priceChangesSubscriptionManager;

		private readonly IDeviceIdService _deviceIdService;

		private readonly IMapper _mapper;

        /// <summary>
        /// All dependencies are stored as given; none is checked for null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DomainAuthenticationPlugin(IFenvaRexService fenvaRexService, IStreamingClientsHolder streamingClientsHolder, IPriceChangesSubscriptionManager priceChangesSubscriptionManager, IDeviceIdService deviceIdService, IMapper mapper)
		{
			_fenvaRexService = fenvaRexService;
			_streamingClientsHolder = streamingClientsHolder;
			_priceChangesSubscriptionManager = priceChangesSubscriptionManager;
			_deviceIdService = deviceIdService;
			_mapper = mapper;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task SetupSessionData(string username, string sessionId)
		{
			await _priceChangesSubscriptionManager.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task<bool> TryRestoreSession(string username)
		{
			bool result;
			try
			{
				// The connection status alone decides the result; username is not consulted.
				bool flag = await _fenvaRexService.GetConnectionStatus();
				result = flag;
			}
			catch (Exception ex)
			{
				return false;
			}
			return result;
		}
	}
}
