namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of CloseMultiDirectionPositionsAction use of it: the close-request failure handler names it as the action it handles.
    /// </summary>
    public interface ICloseMultiDirectionPositionsAction
    {
    }
}
