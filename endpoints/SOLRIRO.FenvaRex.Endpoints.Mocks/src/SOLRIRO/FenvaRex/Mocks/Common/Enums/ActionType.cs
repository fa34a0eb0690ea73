namespace SOLRIRO.FenvaRex.Mocks.Common.Enums
{
    /// <summary>
    /// Kind of a scripted mock server action.
    /// </summary>
    public enum ActionType
    {
        DraleliaUpdate
    }
}
