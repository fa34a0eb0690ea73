namespace FenvaRex.Mobile.Core.Enums.Menu
{
    /// <summary>
    /// The menu entries the extended menu items factory builds as a group.
    /// </summary>
    public enum MenuMultipleItemsType
    {
        /// <summary>
        /// The research links (Trading Central, Autochartist) the account's interesting items hold.
        /// </summary>
        Research
    }
}
