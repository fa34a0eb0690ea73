/*
 * Holds a drop shadow's offset and blur. Only None, Small and Large can be built from outside the
 * class, because the constructor that takes values is private.
 */
namespace FenvaRex.Mobile.Core.Schemes.Common;

public class Shadow
{
    /// <summary>
    /// None is an EmptyShadow whose X, Y and Blur keep their zero defaults.
    /// </summary>
    public static readonly Shadow None = new EmptyShadow();
    public static readonly Shadow Small = new Shadow(0, 1, 3f);
    public static readonly Shadow Large = new Shadow(0, 3, 6f);

    protected Shadow()
    {
    }

    private Shadow(int x, int y, float blur)
    {
        X = x;
        Y = y;
        Blur = blur;
    }

    public int X { get; }
    public int Y { get; }
    public float Blur { get; }

    private class EmptyShadow : Shadow
    {
        public EmptyShadow()
            : base()
        { }
    }
}
