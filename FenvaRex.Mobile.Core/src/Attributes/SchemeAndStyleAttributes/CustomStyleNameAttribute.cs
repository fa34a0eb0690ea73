namespace FenvaRex.Mobile.Core.Attributes.SchemeAndStyleAttributes;

/// <summary>
/// Gives the style generated from a scheme property this name instead of the property's name.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class CustomStyleNameAttribute(string styleName) : Attribute
{
    public string StyleName { get; } = styleName;
}
