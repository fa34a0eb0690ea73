using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Attributes.SchemeAndStyleAttributes;

/// <summary>
/// Marks that method, field or property declared in class decorated with <see cref="DoNotUseAsStylePrefixAttribute"/>
/// should not be used as a style prefix.
/// </summary>
[MeansImplicitUse(ImplicitUseTargetFlags.WithMembers | ImplicitUseTargetFlags.Itself)]
public class DoNotUseAsStylePrefixAttribute : Attribute;
