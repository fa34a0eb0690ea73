namespace FenvaRex.Mobile.Core.Enums.Menu
{
    /// <summary>
    /// The menu entries the extended menu items factory builds one at a time.
    /// </summary>
    public enum MenuSingleItemType
    {
    }
}
