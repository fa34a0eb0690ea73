/*
 * Registers how a stop/limit request aggregate becomes a DMA stop/limit order update, through the
 * class's static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class StopLimitRequestMapBase : IMap
	{
		private readonly IMapper _mapper;

		public StopLimitRequestMapBase(IMapper mapper)
		{
			_mapper = mapper;
		}

		/// <summary>
		/// Virtual so that a derived map can extend or replace this registration. An override that
		/// skips the base call leaves this rule unregistered.
		/// </summary>
		public virtual void Register()
		{
			TypeAdapterConfig<StopLimitRequestAggregate, DMAUpdateStopLimitOrder>.NewConfig().MapWith(x => StopLimitRequestMapBase.Map(x));
		}
	}
}
