namespace FenvaRex.Mobile.Core.StateManagers.Interfaces
{
    /// <summary>
    /// A state manager whose value is an image name, which the platform image-name converters
    /// turn into their own image resources.
    /// </summary>
    public interface IImageNameStateManager : IStateManager<string>
    {
    }
}
