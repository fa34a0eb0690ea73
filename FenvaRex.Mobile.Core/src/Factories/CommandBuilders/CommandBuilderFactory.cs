/*
 * Hands out command builders resolved from the DryIoc container and runs a series of async
 * commands one after another without making the caller wait.
 */
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using DryIoc;
using MvvmCross.Views;

namespace FenvaRex.Mobile.Core.Factories.CommandBuilders
{
	/// <summary>
	/// Resolves dependencies through the DryIoc resolver it is given, so it relies on the container
	/// that created it.
	/// </summary>
	public class CommandBuilderFactory : ICommandBuilderFactory
	{
		private readonly IResolver _resolver;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandBuilderFactory(IResolver resolver)
		{
			_resolver = resolver;
		}

		public T Get<T>() where T : ICommandBuilder => _resolver.Resolve<T>();

		/// <summary>
		/// Starts the sequence and returns at once, and because the task is discarded the caller is
		/// not told when the commands finish.
		/// </summary>
		public void CreateAndExecute(params System.Func<IMvxAsyncCommand>[] createCommands) => _ = ExecuteInTurn(createCommands);

		private static async System.Threading.Tasks.Task ExecuteInTurn(System.Func<IMvxAsyncCommand>[] createCommands)
		{
			// Each command is created only after the previous one has finished, and
			// ConfigureAwait(false) lets later commands be created and run off the calling thread.
			foreach (var createCommand in createCommands)
				await createCommand().ExecuteAsync().ConfigureAwait(false);
		}
	}
}
