namespace SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response
{
  #region Using Directives

  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Refit;


  #endregion

  /// <summary>
  /// The Api Remove Favorite Signals Response DTO.
  /// </summary>
  [DataContract]
  public class ApiRemoveFavoriteSignalsResponseDTO
  {
  }
}
