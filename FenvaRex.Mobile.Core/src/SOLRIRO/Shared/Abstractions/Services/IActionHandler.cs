/*
 * Runs an async action and hands back a bool, instead of letting the caller await the action
 * directly.
 */
using System;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Services
{
    public interface IActionHandler
    {
        Task<bool> SafeExecute(Func<Task> action);
    }
}
