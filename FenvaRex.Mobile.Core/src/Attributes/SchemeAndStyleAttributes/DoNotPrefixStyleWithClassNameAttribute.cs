namespace FenvaRex.Mobile.Core.Attributes.SchemeAndStyleAttributes;

/// <summary>
/// Marks that style with this attribute should not be prefixed with its associated label's class name.
/// </summary>
public class DoNotPrefixStyleWithClassNameAttribute : Attribute;
