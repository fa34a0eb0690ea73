/*
 * Narrows the state manager to string values for any state type and marks it as an image-name
 * manager.
 */
using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Base
{
    public abstract class ImageNameStateManagerBase<TState> : StateManagerBase<string, TState>, IImageNameStateManager
    {
    }
}
