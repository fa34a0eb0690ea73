/*
 * Lets a view model reset its values asynchronously, and callers should await the returned task.
 */
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IResettableViewModel
    {
        Task ResetValues();
    }
}
