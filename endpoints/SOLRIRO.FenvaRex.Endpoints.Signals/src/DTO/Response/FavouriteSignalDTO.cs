namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
  #region Using Directives

  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Refit;


  #endregion

  /// <summary>
  /// The Favorite Signal DTO.
  /// </summary>
  [DataContract]
  public class FavouriteSignalDTO
  {
    /// <summary>
    /// The favorite id.
    /// </summary>
    private int favouriteId;

    /// <summary>
    /// The market id.
    /// </summary>
    private int marketId;

    /// <summary>
    /// The signal id.
    /// </summary>
    private int signalId;

    /// <summary>
    /// Gets or sets the favorite id.
    /// </summary>
    [DataMember]
    public int FavouriteId { get => this.favouriteId; set => this.favouriteId = value; }

    /// <summary>
    /// Gets or sets the market id.
    /// </summary>
    [DataMember]
    public int MarketId { get => this.marketId; set => this.marketId = value; }

    /// <summary>
    /// Gets or sets the signal id.
    /// </summary>
    [DataMember]
    public int SignalId { get => this.signalId; set => this.signalId = value; }
  }
}
