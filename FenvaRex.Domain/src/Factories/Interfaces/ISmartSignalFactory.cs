/*
 * Builds a smart signal from a single flat set of fifty-three values, covering hit rates, prices,
 * status, thresholds and observation times.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ISmartSignalFactory
    {
        /// <summary>
        /// No parameter is optional. Many neighbouring decimals share a type, so a shifted argument
        /// still compiles, and named arguments guard against that. hvH through lvLPct are nullable,
        /// while hvC through cvLPct are not. statusId is a SignalStatus, but statusReasonId is a
        /// nullable SignalStatusReason. availableMarkets holds ISignalMarketInfo items, while
        /// marketToDisplay is a full IMarket.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ISmartSignal Create(
            int signalId,
            int hitRatePositive,
            int hitRateFrom,
            DateTime? triggeredDateTime,
            decimal percentage,
            IList<ISignalMarketInfo> availableMarkets,
            int? rank,
            decimal triggerPrice,
            decimal stopPrice,
            DateTime expirationDateTime,
            decimal? pipReturn,
            Direction tradeType,
            int studyId,
            DateTime startDateTime,
            decimal hvC,
            decimal hvCPct,
            decimal lvC,
            decimal lvCPct,
            decimal cvC,
            decimal cvCPct,
            decimal cvCPctPrevious,
            decimal cvH,
            decimal cvHPct,
            decimal cvL,
            decimal cvLPct,
            decimal? hvH,
            decimal? hvHPct,
            decimal? lvL,
            decimal? lvLPct,
            decimal takeProfitLevel,
            SignalStatus statusId,
            DateTime tradeCutOffTime,
            SignalStatusReason? statusReasonId,
            decimal close,
            int? overHowManyBars,
            decimal? threshold,
            decimal? thresholdPct,
            decimal? lowerBound,
            decimal? upperBound,
            decimal? move,
            decimal? movePct,
            decimal? newLowOfMoreThan,
            decimal? newHighOfMoreThan,
            bool hot,
            int sessionDuration,
            int observations,
            DateTime observationsOldestDateTime,
            DateTime observationsNewestDateTime,
            DateTime transitionTime,
            int tradeBeyond,
            int closeBeyond,
            decimal triggerDistance,
            IMarket marketToDisplay
        );
    }
}
