/*
 * Label styling settings plus an optional image width and height, both null when unset.
 */
namespace FenvaRex.Mobile.Core.Schemes.Labels;

public class ImageLabelScheme: LabelScheme
{
    public double? ImageWidth { get; set; }
    public double? ImageHeight { get; set; }
}
