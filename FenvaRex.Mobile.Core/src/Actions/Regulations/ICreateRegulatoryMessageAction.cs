using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Regulations
{
    /// <summary>
    /// What callers of CreateRegulatoryMessageAction use of it.
    /// </summary>
    public interface ICreateRegulatoryMessageAction : IGuardedResultAction<string>
    {
    }
}
