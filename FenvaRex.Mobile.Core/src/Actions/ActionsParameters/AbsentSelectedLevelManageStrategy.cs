namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    /// <summary>
    /// What a page does with the selection when the level it looks for is not in the list.
    /// </summary>
    public enum AbsentSelectedLevelManageStrategy
    {
        KeepSelection,
        DeselectAnyItem
    }
}
