using System.Drawing;

namespace FenvaRex.Mobile.Core.StateManagers.Interfaces
{
    /// <summary>
    /// A state manager whose value is a colour, which the platform colour converters turn into
    /// their own colour types.
    /// </summary>
    public interface IColorStateManager : IStateManager<Color>
    {
    }
}
