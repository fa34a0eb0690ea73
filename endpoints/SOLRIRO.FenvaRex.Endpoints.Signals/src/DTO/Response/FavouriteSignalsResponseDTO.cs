namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
  #region Using Directives

  using System.Collections.Generic;
  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Refit;


  #endregion

  /// <summary>
  /// The Favorite Signals Response DTO.
  /// </summary>
  [DataContract]
  public class FavouriteSignalsResponseDTO
  {
    /// <summary>
    /// The favorite signals.
    /// </summary>
    private List<FavouriteSignalDTO> favouriteSignals;

    /// <summary>
    /// The signal details.
    /// </summary>
    private IDictionary<int, SignalDTO> signalDetails;

    /// <summary>
    /// The traded signals.
    /// </summary>
    private List<TradedSignalDTO> tradedSignals;

    /// <summary>
    /// Gets or sets the favorite signals.
    /// </summary>
    [DataMember]
    public List<FavouriteSignalDTO> FavouriteSignals { get => this.favouriteSignals; set => this.favouriteSignals = value; }

    /// <summary>
    /// Gets or sets the traded signals.
    /// </summary>
    [DataMember]
    public List<TradedSignalDTO> TradedSignals { get => this.tradedSignals; set => this.tradedSignals = value; }

    /// <summary>
    /// Gets or sets the signal details.
    /// </summary>
    [DataMember]
    public IDictionary<int, SignalDTO> SignalDetails { get => this.signalDetails; set => this.signalDetails = value; }
  }
}
