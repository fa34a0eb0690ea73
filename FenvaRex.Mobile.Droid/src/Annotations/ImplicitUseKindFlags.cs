using System;

namespace FenvaRex.Mobile.Droid.Annotations
{
  /// <summary>
  /// Set of bit flags to configure symbol usages with implicit paths.
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Only entity marked with attribute considered used.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature, // 7

    /// <summary>
    /// Indicates implicit access to symbol through access to the parental symbol, e.g. 'getter' useage for 'property'.
    /// </summary>
    Access = 1,

    /// <summary>
    /// Indicates implicit assignment to symbol (as write usage)through assignment to the parental symbol, e.g. 'private int Foo' usage for 'public int Foo'.
    /// </summary>
    Assign = 2,

    /// <summary>
    /// Indicates implicit instantiation of a type with fixed parameters specified in attributes annotation.
    /// </summary>
    InstantiatedWithFixedConstructorSignature = 4,

    /// <summary>
    /// Indicates implicit instantiation of a type with arbitrary parameter set (e.g. Activator.CreateInstance(Type, params object[]))
    /// </summary>
    InstantiatedNoFixedConstructorSignature = 8
  }
}
