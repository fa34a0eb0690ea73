namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO
{
  #region Using Directives

  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Refit;


  #endregion

  /// <summary>
  /// The Market Info DTO.
  /// </summary>
  [DataContract]
  public class MarketInfoDTO
  {
    /// <summary>
    /// The id.
    /// </summary>
    private int id;

    /// <summary>
    /// The favorite id.
    /// </summary>
    private int? favouriteId;

    /// <summary>
    /// The my favorite.
    /// </summary>
    private bool? myFavourite;

    /// <summary>
    /// The name.
    /// </summary>
    private string name;

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    [DataMember]
    public int Id { get => this.id; set => this.id = value; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    [DataMember]
    public string Name { get => this.name; set => this.name = value; }

    /// <summary>
    /// Gets or sets a value indicating whether my favorite.
    /// </summary>
    [DataMember]
    public bool? MyFavourite { get => this.myFavourite; set => this.myFavourite = value; }

    /// <summary>
    /// Gets or sets the favorite id.
    /// </summary>
    [DataMember]
    public int? FavouriteId { get => this.favouriteId; set => this.favouriteId = value; }
  }
}
