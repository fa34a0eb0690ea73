using System.Threading.Tasks;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// Runs a dialog's response button command, awaiting it when it is asynchronous.
    /// </summary>
    public static class ResponseButtonCommandExtensions
    {
        public static Task ExecuteAsync(this IMvxCommand command)
        {
            if (command is IMvxAsyncCommand asyncCommand)
            {
                return asyncCommand.ExecuteAsync();
            }

            command.Execute();
            return Task.CompletedTask;
        }
    }
}
