namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
  #region Using Directives

  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Refit;


  #endregion

  /// <summary>
  /// The Hit Rate DTO.
  /// </summary>
  [DataContract]
  public class HitRateDTO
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
    /// Gets or sets the hit rate positive.
    /// </summary>
    [DataMember]
    public int HitRatePositive { get => this.hitRatePositive; set => this.hitRatePositive = value; }

    /// <summary>
    /// Gets or sets the hit rate from.
    /// </summary>
    [DataMember]
    public int HitRateFrom { get => this.hitRateFrom; set => this.hitRateFrom = value; }
  }
}
