using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces
{
    /// <summary>
    /// Resolves command builders by type, so callers do not construct them directly.
    /// </summary>
    public interface ICommandBuilderFactory
    {
        /// <summary>
        /// Returns a builder of type T; T must implement ICommandBuilder.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Get<T>()
            where T : ICommandBuilder;

        /// <summary>
        /// Builds each command in turn and runs it, one after the other.
        /// </summary>
        void CreateAndExecute(params System.Func<MvvmCross.Commands.IMvxAsyncCommand>[] createCommands);
    }
}
