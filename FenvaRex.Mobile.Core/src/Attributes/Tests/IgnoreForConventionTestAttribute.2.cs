using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Attributes.Tests;

/// <summary>
/// Attribute that mark specific item that should not be validated by our convention tests.
/// </summary>
[MeansImplicitUse(ImplicitUseTargetFlags.WithMembers | ImplicitUseTargetFlags.Itself)]
public class IgnoreForConventionTestAttribute : Attribute;
