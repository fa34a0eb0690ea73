using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Actions.Account
{
    /// <summary>
    /// What callers of HandleSwitchAccountAction use of it.
    /// </summary>
    public interface IHandleSwitchAccountAction : IGuardedAction
    {
        Task ShowSwitchAccountDialog();
    }
}
