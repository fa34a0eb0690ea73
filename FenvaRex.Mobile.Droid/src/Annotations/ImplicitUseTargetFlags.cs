using System;

namespace FenvaRex.Mobile.Droid.Annotations
{
  /// <summary>
  /// Specify what is considered to be used implicitly when marked with <see cref="MeansImplicitUseAttribute"/>.
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// Entity marked with attribute considered used.
    /// </summary>
    Default = Itself, // 1

    /// <summary>
    /// Entity marked with attribute and all its members considered used.
    /// </summary>
    WithMembers = Itself | Members, // 3

    /// <summary>
    /// Entity marked with attribute considered used.
    /// </summary>
    Itself = 1,

    /// <summary>
    /// Members of entity marked with attribute are considered used.
    /// </summary>
    Members = 2
  }
}
