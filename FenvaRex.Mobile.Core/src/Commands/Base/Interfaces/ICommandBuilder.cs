namespace FenvaRex.Mobile.Core.Commands.Base.Interfaces
{
    /// <summary>
    /// Builds the command a view binds to.
    /// </summary>
    public interface ICommandBuilder
    {
    }
}
