namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Edits the overriding value of one key-value pair.
    /// </summary>
    public interface IEditKVPValueAction
    {
    }
}
