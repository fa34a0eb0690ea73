namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    /// <summary>
    /// An action of the app: a unit of work a command or another action runs.
    /// </summary>
    public interface IAction
    {
    }
}
