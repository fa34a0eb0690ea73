namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Removes the override of one key-value pair.
    /// </summary>
    public interface IRemoveKVPValueAction
    {
    }
}
