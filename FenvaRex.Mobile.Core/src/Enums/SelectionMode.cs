namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Whether a direction selection only selects or also lets the user edit.
    /// </summary>
    public enum SelectionMode
    {
        Select,
        SelectAndEdit
    }
}
