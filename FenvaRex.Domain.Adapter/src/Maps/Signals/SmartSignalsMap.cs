/*
 * Registers a Mapster rule that turns a signal DTO into a domain smart signal by handing its
 * fields, in the factory's parameter order, to the smart signal factory. The available markets,
 * trade type, status and status reason are converted through the same mapper, so rules for those
 * types must be configured on it before a signal is mapped. The market the signal is shown on
 * comes from the market factory. Register has to run before any SignalDTO is mapped to
 * ISmartSignal.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Domain.Adapter.Maps.Signals
{
    /// <summary>
    /// Combines the mapper with the smart signal factory.
    /// </summary>
    public class SmartSignalsMap : IMap
    {
        readonly ISmartSignalFactory _smartSignalFactory;
        readonly IMapper _mapper;
        readonly IMarketFactory _marketFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsMap(IMapper mapper, ISmartSignalFactory smartSignalFactory, IMarketFactory marketFactory)
        {
            _marketFactory = marketFactory;
            _mapper = mapper;
            _smartSignalFactory = smartSignalFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // The signal is displayed on the first market it is available on (the signal is built on that market's
            // subscription and prices).
            _mapper.Config.NewConfig<SignalDTO, ISmartSignal>().MapWith(src => Create(src));
        }

        /// <summary>
        /// The signal's scalar values pass through unchanged; only the nested lists and enum-like
        /// ids go through the mapper.
        /// </summary>
        private ISmartSignal Create(SignalDTO src)
        {
            // The last argument uses the first entry of AvailableMarkets: markets with ids 5 then
            // 7 give a market built from id 5 and its name, while a null or empty list passes
            // null.
            return _smartSignalFactory.Create(src.SignalId, src.HitRatePositive, src.HitRateFrom, src.TriggeredDateTime, src.Percentage,
                _mapper.Map<IList<ISignalMarketInfo>>(src.AvailableMarkets), src.Rank, src.TriggerPrice, src.StopPrice, src.ExpirationDateTime, src.PipReturn,
                _mapper.Map<Direction>(src.TradeType), src.StudyId, src.StartDateTime, src.HvC, src.HvCPct, src.LvC, src.LvCPct, src.CvC, src.CvCPct,
                src.CvCPctPrevious, src.CvH, src.CvHPct, src.CvL, src.CvLPct, src.HvH, src.HvHPct, src.LvL, src.LvLPct, src.TakeProfitLevel,
                _mapper.Map<SignalStatus>(src.StatusId), src.TradeCutOffTime, _mapper.Map<SignalStatusReason?>(src.StatusReasonId), src.Close,
                src.OverHowManyBars, src.Threshold, src.ThresholdPct, src.LowerBound, src.UpperBound, src.Move, src.MovePct, src.NewLowOfMoreThan,
                src.NewHighOfMoreThan, src.Hot, src.SessionDuration, src.Observations, src.ObservationsOldestDateTime, src.ObservationsNewestDateTime,
                src.TransitionTime, src.TradeBeyond, src.CloseBeyond, src.TriggerDistance,
                src.AvailableMarkets?.FirstOrDefault() is { } market ? _marketFactory.Create(market.Id, market.Name) : null);
        }
    }
}
