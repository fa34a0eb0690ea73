using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	/// <summary>
	/// Register adds no rule, so no position mapping config is set up here despite the injected
	/// services.
	/// </summary>
	public class PositionMap : IMap
	{
		private readonly IFormattedDecimalFactory _formattedDecimalFactory;
		private readonly IPositionFactory _positionFactory;
		private readonly ITransactionService _transactionService;
		private readonly IMapper _mapper;

		public PositionMap(
			IPositionFactory positionFactory,
			IFormattedDecimalFactory formattedDecimalFactory,
			ITransactionService transactionService,
			IMapper mapper
		)
		{
			_formattedDecimalFactory = formattedDecimalFactory;
			_positionFactory = positionFactory;
			_transactionService = transactionService;
			_mapper = mapper;
		}

		public void Register()
		{
		}
	}
}
