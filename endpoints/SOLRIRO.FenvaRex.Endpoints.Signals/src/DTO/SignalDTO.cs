namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Enums;
  using Refit;

  #endregion

  /// <summary>
  /// The Signal DTO.
  /// </summary>
  [DataContract]
  public class SignalDTO
  {
    /// <summary>
    /// The hit rate positive.
    /// </summary>
    private int hitRatePositive;

    /// <summary>
    /// The hit rate from.
    /// </summary>
    private int hitRateFrom;

    /// <summary>
    /// The signal id.
    /// </summary>
    private int signalId;

    /// <summary>
    /// The vc.
    /// </summary>
    private decimal cvC;

    /// <summary>
    /// The cv c pct.
    /// </summary>
    private decimal cvCPct;

    /// <summary>
    /// The close.
    /// </summary>
    private decimal close;

    /// <summary>
    /// The cv h.
    /// </summary>
    private decimal cvH;

    /// <summary>
    /// The cv h pct.
    /// </summary>
    private decimal cvHPct;

    /// <summary>
    /// The cv l.
    /// </summary>
    private decimal cvL;

    /// <summary>
    /// The cv l pct.
    /// </summary>
    private decimal cvLPct;

    /// <summary>
    /// The exp date time.
    /// </summary>
    private DateTime expirationDateTime;

    /// <summary>
    /// The hv c.
    /// </summary>
    private decimal hvC;

    /// <summary>
    /// The hv c pct.
    /// </summary>
    private decimal hvCPct;

    /// <summary>
    /// The hv h.
    /// </summary>
    private decimal? hvH;

    /// <summary>
    /// The hv h pct.
    /// </summary>
    private decimal? hvHPct;

    /// <summary>
    /// The hot.
    /// </summary>
    private bool hot;

    /// <summary>
    /// The lv c.
    /// </summary>
    private decimal lvC;

    /// <summary>
    /// The lv c pct.
    /// </summary>
    private decimal lvCPct;

    /// <summary>
    /// The lv l.
    /// </summary>
    private decimal? lvL;

    /// <summary>
    /// The lv l pct.
    /// </summary>
    private decimal? lvLPct;

    /// <summary>
    /// The triggered date time.
    /// </summary>
    private DateTime? triggeredDateTime;

    /// <summary>
    /// The markets.
    /// </summary>
    private List<MarketInfoDTO> availableMarkets;

    /// <summary>
    /// The move.
    /// </summary>
    private decimal? move;

    /// <summary>
    /// The move pct.
    /// </summary>
    private decimal? movePct;

    /// <summary>
    /// The new high of.
    /// </summary>
    private decimal? newHighOfMoreThan;

    /// <summary>
    /// The new low of.
    /// </summary>
    private decimal? newLowOfMoreThan;

    /// <summary>
    /// The observat after.
    /// </summary>
    private int? overHowManyBars;

    /// <summary>
    /// The observat newest DT.
    /// </summary>
    private DateTime observationsNewestDateTime;

    /// <summary>
    /// The observat oldest DT.
    /// </summary>
    private DateTime observationsOldestDateTime;

    /// <summary>
    /// The observations.
    /// </summary>
    private int observations;

    /// <summary>
    /// The observat threshold.
    /// </summary>
    private decimal? threshold;

    /// <summary>
    /// The observat threshold pct.
    /// </summary>
    private decimal? thresholdPct;

    /// <summary>
    /// The pip return.
    /// </summary>
    private decimal? pipReturn;

    /// <summary>
    /// The session duration.
    /// </summary>
    private int sessionDuration;

    /// <summary>
    /// The rank.
    /// </summary>
    private int? rank;

    /// <summary>
    /// The def price.
    /// </summary>
    private decimal stopPrice;

    /// <summary>
    /// The previous cv c pct.
    /// </summary>
    private decimal cvCPctPrevious;

    /// <summary>
    /// The percentage.
    /// </summary>
    private decimal percentage;

    /// <summary>
    /// The lower bound.
    /// </summary>
    private decimal? lowerBound;

    /// <summary>
    /// The upper bound.
    /// </summary>
    private decimal? upperBound;

    /// <summary>
    /// The start date.
    /// </summary>
    private DateTime startDateTime;

    /// <summary>
    /// The status id.
    /// </summary>
    private SignalStatus statusId;

    /// <summary>
    /// The status reason id.
    /// </summary>
    private SignalStatusReason? statusReasonId;

    /// <summary>
    /// The study id.
    /// </summary>
    private int studyId;

    /// <summary>
    /// The take profit level.
    /// </summary>
    private decimal takeProfitLevel;

    /// <summary>
    /// The trade beyond.
    /// </summary>
    private int tradeBeyond;

    /// <summary>
    /// The close beyond.
    /// </summary>
    private int closeBeyond;

    /// <summary>
    /// The trigger distance.
    /// </summary>
    private decimal triggerDistance;

    /// <summary>
    /// The transition time.
    /// </summary>
    private DateTime transitionTime;

    /// <summary>
    /// The trade cut off time.
    /// </summary>
    private DateTime tradeCutOffTime;

    /// <summary>
    /// The trade type.
    /// </summary>
    private TradeType tradeType;

    /// <summary>
    /// The trigger price.
    /// </summary>
    private decimal triggerPrice;

   /// <summary>
   /// Gets or sets the hit rate positive.
   /// </summary>
    [DataMember]
    public int HitRatePositive { get => this.hitRatePositive; set => this.hitRatePositive = value; }

    /// <summary>
    /// Gets or sets the hit rate from.
    /// </summary>
    [DataMember]
    public int HitRateFrom { get => this.hitRateFrom; set => this.hitRateFrom = value; }

    /// <summary>
    /// Gets or sets the signal id.
    /// </summary>
    [DataMember]
    public int SignalId { get => this.signalId; set => this.signalId = value; }

    /// <summary>
    /// Gets or sets the vc.
    /// </summary>
    [DataMember]
    public decimal CvC { get => this.cvC; set => this.cvC = value; }

    /// <summary>
    /// Gets or sets the cv c pct.
    /// </summary>
    [DataMember]
    public decimal CvCPct { get => this.cvCPct; set => this.cvCPct = value; }

    /// <summary>
    /// Gets or sets the close.
    /// </summary>
    [DataMember]
    public decimal Close { get => this.close; set => this.close = value; }

    /// <summary>
    /// Gets or sets the cv h.
    /// </summary>
    [DataMember]
    public decimal CvH { get => this.cvH; set => this.cvH = value; }

    /// <summary>
    /// Gets or sets the cv h pct.
    /// </summary>
    [DataMember]
    public decimal CvHPct { get => this.cvHPct; set => this.cvHPct = value; }

    /// <summary>
    /// Gets or sets the cv l.
    /// </summary>
    [DataMember]
    public decimal CvL { get => this.cvL; set => this.cvL = value; }

    /// <summary>
    /// Gets or sets the cv l pct.
    /// </summary>
    [DataMember]
    public decimal CvLPct { get => this.cvLPct; set => this.cvLPct = value; }

    /// <summary>
    /// Gets or sets the exp date time.
    /// </summary>
    [DataMember]
    public DateTime ExpirationDateTime { get => this.expirationDateTime; set => this.expirationDateTime = value; }

    /// <summary>
    /// Gets or sets the hv c.
    /// </summary>
    [DataMember]
    public decimal HvC { get => this.hvC; set => this.hvC = value; }

    /// <summary>
    /// Gets or sets the hv c pct.
    /// </summary>
    [DataMember]
    public decimal HvCPct { get => this.hvCPct; set => this.hvCPct = value; }

    /// <summary>
    /// Gets or sets the hv h.
    /// </summary>
    [DataMember]
    public decimal? HvH { get => this.hvH; set => this.hvH = value; }

    /// <summary>
    /// Gets or sets the hv h pct.
    /// </summary>
    [DataMember]
    public decimal? HvHPct { get => this.hvHPct; set => this.hvHPct = value; }

    /// <summary>
    /// Gets or sets a value indicating whether hot.
    /// </summary>
    [DataMember]
    public bool Hot { get => this.hot; set => this.hot = value; }

    /// <summary>
    /// Gets or sets the lv c.
    /// </summary>
    [DataMember]
    public decimal LvC { get => this.lvC; set => this.lvC = value; }

    /// <summary>
    /// Gets or sets the lv c pct.
    /// </summary>
    [DataMember]
    public decimal LvCPct { get => this.lvCPct; set => this.lvCPct = value; }

    /// <summary>
    /// Gets or sets the lv l.
    /// </summary>
    [DataMember]
    public decimal? LvL { get => this.lvL; set => this.lvL = value; }

    /// <summary>
    /// Gets or sets the lv l pct.
    /// </summary>
    [DataMember]
    public decimal? LvLPct { get => this.lvLPct; set => this.lvLPct = value; }

    /// <summary>
    /// Gets or sets the triggered date time.
    /// </summary>
    [DataMember]
    public DateTime? TriggeredDateTime { get => this.triggeredDateTime; set => this.triggeredDateTime = value; }

    /// <summary>
    /// Gets or sets the markets.
    /// </summary>
    [DataMember]
    public List<MarketInfoDTO> AvailableMarkets { get => this.availableMarkets; set => this.availableMarkets = value; }

    /// <summary>
    /// Gets or sets the move.
    /// </summary>
    [DataMember]
    public decimal? Move { get => this.move; set => this.move = value; }

    /// <summary>
    /// Gets or sets the move pct.
    /// </summary>
    [DataMember]
    public decimal? MovePct { get => this.movePct; set => this.movePct = value; }

    /// <summary>
    /// Gets or sets the new high of.
    /// </summary>
    [DataMember]
    public decimal? NewHighOfMoreThan { get => this.newHighOfMoreThan; set => this.newHighOfMoreThan = value; }

    /// <summary>
    /// Gets or sets the new low of.
    /// </summary>
    [DataMember]
    public decimal? NewLowOfMoreThan { get => this.newLowOfMoreThan; set => this.newLowOfMoreThan = value; }

    /// <summary>
    /// Gets or sets the observat after.
    /// </summary>
    [DataMember]
    public int? OverHowManyBars { get => this.overHowManyBars; set => this.overHowManyBars = value; }

    /// <summary>
    /// Gets or sets the observat newest DT.
    /// </summary>
    [DataMember]
    public DateTime ObservationsNewestDateTime { get => this.observationsNewestDateTime; set => this.observationsNewestDateTime = value; }

    /// <summary>
    /// Gets or sets the observat oldest DT.
    /// </summary>
    [DataMember]
    public DateTime ObservationsOldestDateTime { get => this.observationsOldestDateTime; set => this.observationsOldestDateTime = value; }

    /// <summary>
    /// Gets or sets the observations.
    /// </summary>
    [DataMember]
    public int Observations { get => this.observations; set => this.observations = value; }

    /// <summary>
    /// Gets or sets the observat threshold.
    /// </summary>
    [DataMember]
    public decimal? Threshold { get => this.threshold; set => this.threshold = value; }

    /// <summary>
    /// Gets or sets the observat threshold pct.
    /// </summary>
    [DataMember]
    public decimal? ThresholdPct { get => this.thresholdPct; set => this.thresholdPct = value; }

    /// <summary>
    /// Gets or sets the pip return.
    /// </summary>
    [DataMember]
    public decimal? PipReturn { get => this.pipReturn; set => this.pipReturn = value; }

    /// <summary>
    /// Gets or sets the session duration.
    /// </summary>
    [DataMember]
    public int SessionDuration { get => this.sessionDuration; set => this.sessionDuration = value; }

    /// <summary>
    /// Gets or sets the rank.
    /// </summary>
    [DataMember]
    public int? Rank { get => this.rank; set => this.rank = value; }

    /// <summary>
    /// Gets or sets the def price.
    /// </summary>
    [DataMember]
    public decimal StopPrice { get => this.stopPrice; set => this.stopPrice = value; }

    /// <summary>
    /// Gets or sets the previous cv c pct.
    /// </summary>
    [DataMember]
    public decimal CvCPctPrevious { get => this.cvCPctPrevious; set => this.cvCPctPrevious = value; }

    /// <summary>
    /// Gets or sets the close beyond.
    /// </summary>
    [DataMember]
    public int CloseBeyond { get => this.closeBeyond; set => this.closeBeyond = value; }

    /// <summary>
    /// Gets or sets the percentage.
    /// </summary>
    [DataMember]
    public decimal Percentage { get => this.percentage; set => this.percentage = value; }

    /// <summary>
    /// Gets or sets the lower bound.
    /// </summary>
    [DataMember]
    public decimal? LowerBound { get => this.lowerBound; set => this.lowerBound = value; }

    /// <summary>
    /// Gets or sets the upper bound.
    /// </summary>
    [DataMember]
    public decimal? UpperBound { get => this.upperBound; set => this.upperBound = value; }

    /// <summary>
    /// Gets or sets the start date.
    /// </summary>
    [DataMember]
    public DateTime StartDateTime { get => this.startDateTime; set => this.startDateTime = value; }

    /// <summary>
    /// Gets or sets the status id.
    /// </summary>
    [DataMember]
    public SignalStatus StatusId { get => this.statusId; set => this.statusId = value; }

    /// <summary>
    /// Gets or sets the status reason id.
    /// </summary>
    [DataMember]
    public SignalStatusReason? StatusReasonId { get => this.statusReasonId; set => this.statusReasonId = value; }

    /// <summary>
    /// Gets or sets the study id.
    /// </summary>
    [DataMember]
    public int StudyId { get => this.studyId; set => this.studyId = value; }

    /// <summary>
    /// Gets or sets the take profit level.
    /// </summary>
    [DataMember]
    public decimal TakeProfitLevel { get => this.takeProfitLevel; set => this.takeProfitLevel = value; }

    /// <summary>
    /// Gets or sets the trade beyond.
    /// </summary>
    [DataMember]
    public int TradeBeyond { get => this.tradeBeyond; set => this.tradeBeyond = value; }

    /// <summary>
    /// Gets or sets the trigger distance.
    /// </summary>
    [DataMember]
    public decimal TriggerDistance { get => this.triggerDistance; set => this.triggerDistance = value; }

    /// <summary>
    /// Gets or sets the transition time.
    /// </summary>
    [DataMember]
    public DateTime TransitionTime { get => this.transitionTime; set => this.transitionTime = value; }

    /// <summary>
    /// Gets or sets the trade cut off time.
    /// </summary>
    [DataMember]
    public DateTime TradeCutOffTime { get => this.tradeCutOffTime; set => this.tradeCutOffTime = value; }

    /// <summary>
    /// Gets or sets the trade type.
    /// </summary>
    [DataMember]
    public TradeType TradeType { get => this.tradeType; set => this.tradeType = value; }

    /// <summary>
    /// Gets or sets the trigger price.
    /// </summary>
    [DataMember]
    public decimal TriggerPrice { get => this.triggerPrice; set => this.triggerPrice = value; }
  }
}
