using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Attributes;

/// <summary>
/// Simple attribute that represents title of the window.
/// </summary>
/// <param name="title">Title of the window.</param>
[MeansImplicitUse(ImplicitUseTargetFlags.WithMembers | ImplicitUseTargetFlags.Itself)]
[AttributeUsage(AttributeTargets.Class)]
public class TitleTextAttribute(string title) : Attribute
{
    /// <summary>
    /// Title of the window.
    /// </summary>
    public string Title { get; } = title;
}
