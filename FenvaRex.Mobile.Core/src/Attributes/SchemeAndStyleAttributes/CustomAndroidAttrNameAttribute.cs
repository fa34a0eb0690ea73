namespace FenvaRex.Mobile.Core.Attributes.SchemeAndStyleAttributes;

/// <summary>
/// Names the Android theme attribute a scheme property also stands for, besides its own name.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class CustomAndroidAttrNameAttribute(string attrName) : Attribute
{
    public string AttrName { get; } = attrName;
}
