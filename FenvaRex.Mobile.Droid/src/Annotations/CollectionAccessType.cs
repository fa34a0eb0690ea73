using System;

namespace FenvaRex.Mobile.Droid.Annotations
{
  /// <summary>
  /// Specify how method affects a collection passed in a parameter.
  /// </summary>
  [Flags]
  public enum CollectionAccessType
  {
    /// <summary>
    /// Method does not change given collection.
    /// </summary>
    None = 0,

    /// <summary>
    /// Method only reads collection content. ReadOnly implies UsesNotNullableItems.
    /// </summary>
    Read = 1,

    /// <summary>
    /// Method can change collection, e.g. remove or replace some items.
    /// </summary>
    ModifyExistingContent = 2,

    /// <summary>
    /// Method can insert new items into collection.
    /// </summary>
    UpdatedContent = 6
  }
}
