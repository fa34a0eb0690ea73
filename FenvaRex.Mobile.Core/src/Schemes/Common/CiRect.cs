/*
 * An immutable rectangle of float position and size, set only through the constructor.
 */
namespace FenvaRex.Mobile.Core.Schemes.Common;

public struct CiRect
{
    public CiRect(float x, float y, float width, float height)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }

    public float X { get; }
    public float Y { get; }
    public float Width { get; }
    public float Height { get; }
}
